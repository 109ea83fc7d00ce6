/*
 * Declares the services given to a runner: name, property and environment lookup, session and mode
 * access, tracing and console output, and named input, output and temporary file streams.
 */
using System;
using java.io;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem.catjsyodt
{
	[JavaInterface]
	public interface CATIOdtSupport
	{
		const int LOCAL_MODE=1, REMOTE_MODE=2;

		 System.String getOdtName();

		 System.String getProperty(System.String iName);

		 System.String getenv(System.String iVarName);

		 CATSession getSession();

		 System.Int32 getMode();

		 void  activateTrace(System.String iTraceName);

		 void  printTrace(System.String iMessage);

        void printTitle(System.String iMessage);

		 void  printStack(System.String iMessage, java.lang.Throwable iThrow);



		/// <summary>
		/// Opening for reading declares only FileNotFoundException, while opening for writing
		/// declares the broader IOException.
		/// </summary>
		[JavaThrownExceptions("1;java/io/FileNotFoundException;")]
		InputStream readOdtInFile(System.String iFileName);


		[JavaThrownExceptions("1;java/io/IOException;")]
		OutputStream writeOdtOutFile(System.String iFileName);


		[JavaThrownExceptions("1;java/io/FileNotFoundException;")]
		InputStream readOdtTmpFile(System.String iFileName);

		[JavaThrownExceptions("1;java/io/IOException;")]
		OutputStream writeOdtTmpFile(System.String iFileName);

	}
}
