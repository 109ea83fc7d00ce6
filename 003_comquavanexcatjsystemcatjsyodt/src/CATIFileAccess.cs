/*
 * Declares a pair of stream factories keyed by file name: one opens a file for reading, one for
 * writing.
 */
using System;
using java.io;
using com.ms.vjsharp.cor;
namespace com.quavanex.catjsystem.catjsyodt
{
	[JavaInterface]
	public interface CATIFileAccess
	{
		[JavaThrownExceptions("1;java/io/FileNotFoundException;")]
		InputStream readFile(System.String iFileName);
		[JavaThrownExceptions("1;java/io/IOException;")]
		OutputStream writeFile(System.String iFileName);
	}
}
