using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjremote
{
	/// <summary>
	/// The remote objects that are a document: the name of their basic collection type.
	/// </summary>
	[JavaInterface]
	public interface CATJDocInterface
	{
		public const System.String CATJDocBasicCollectionTypeInterface = "DOCUMENT";
	}
}
