using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjremote
{
	/// <summary>
	/// The remote objects that are a folder: the name of their basic collection type.
	/// </summary>
	[JavaInterface]
	public interface CATJDirInterface
	{
		public const System.String CATJDirBasicCollectionTypeInterface = "DIRECTORY";
	}
}
