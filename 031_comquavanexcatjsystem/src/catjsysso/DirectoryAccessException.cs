using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem.catjsysso
{
	/// <summary>
	/// A failure of a user directory (DirectoryAccessInterface).
	/// </summary>
	public class DirectoryAccessException : java.lang.Exception
	{
	}
}
