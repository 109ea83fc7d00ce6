using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjremote
{
	/// <summary>
	/// The remote objects that are a project: the name of their basic collection type.
	/// </summary>
	[JavaInterface]
	public interface CATJPrjInterface
	{
		public const System.String CATJPrjBasicCollectionTypeInterface = "PROJECT";
	}
}
