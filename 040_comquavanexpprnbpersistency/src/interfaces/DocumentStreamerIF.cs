using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;

namespace com.quavanex.pprnbpersistency.interfaces
{
	/// <summary>
	/// The content of a document read as a stream: opened, its size, read, closed.
	/// </summary>
	[JavaInterface]
	public interface DocumentStreamerIF
	{
		[JavaThrownExceptions("1;com/quavanex/pprnbpersistency/exception/PersistencyException;")]
		void openStream(CATSession iSession);
		int getSize();
		/// <summary>Reads up to iLength bytes into iBuffer at iOffset; answers how many, -1 at the end.</summary>
		[JavaThrownExceptions("1;com/quavanex/pprnbpersistency/exception/PersistencyException;")]
		int read(sbyte[] iBuffer, int iOffset, int iLength);
		[JavaThrownExceptions("1;com/quavanex/pprnbpersistency/exception/PersistencyException;")]
		void closeStream(CATSession iSession);
	}
}
