using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.uid;

namespace com.quavanex.PPRNBbase.favorites
{
	/// <summary>
	/// The favorites of a user: folders (a root folder per index) holding bookmarks of objects.
	/// </summary>
	[JavaInterface]
	public interface FavoritesServiceIF
	{
		bool bookmarkElement(CATSession iSession, PortalUID iCurrentFolder, System.String iBookmarkName, PortalUID iElementID, System.String[] iMetadata);
		bool isBookmarkUID(PortalUID uid);
		PortalUID getBookmarkOriginalUid(PortalUID uid);
		PortalUID[] getDocsFromFatherID(CATSession iSession, PortalUID iFatherURI, System.String iCreatorID);
		java.util.Hashtable getFolderRootInformation(CATSession iSession, int iFolderIndex);
		PortalUID createFolder(CATSession iSession, System.String iFolderName, System.String iUserID, System.String iFolderType, int iFolderIndex);
	}
}
