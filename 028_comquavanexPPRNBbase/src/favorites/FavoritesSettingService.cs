using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.PPRNBbase.uid;

namespace com.quavanex.PPRNBbase.favorites
{
	/// <summary>
	/// Favorites kept in the user's settings repository RootInfo of the environment TreeEnv (the
	/// tree settings): for the root folder of index i, "Folder.i.ID" (its identifier), "Folder.i.Name",
	/// "Folder.i.Count" and "Folder.i.1".."Folder.i.n" the objects bookmarked in it, each with its
	/// bookmark name as Nickname. A bookmark is the object itself.
	/// </summary>
	public class FavoritesSettingService : FavoritesServiceIF
	{
		public const System.String ENVIRONMENT = "TreeEnv";
		public const System.String REPOSITORY = "RootInfo";
		private const System.String FOLDER = "Folder";

		public FavoritesSettingService()
		{
		}

		private static CATSetting getSetting()
		{
			return new CATSetting(new CATEnvironment(ENVIRONMENT), false);
		}

		/// <summary>
		/// The index of the root folder of that identifier; -1 for another object.
		/// </summary>
		private static int getFolderIndex(PortalUID iFolder)
		{
			System.String id = (iFolder != null) ? iFolder.getID() : null;
			if (id == null || !id.StartsWith(FOLDER, StringComparison.Ordinal))
				return -1;
			try
			{
				return java.lang.Integer.parseInt(id.Substring(FOLDER.Length));
			}
			catch (java.lang.NumberFormatException e)
			{
				return -1;
			}
		}

		public virtual PortalUID createFolder(CATSession iSession, System.String iFolderName, System.String iUserID, System.String iFolderType, int iFolderIndex)
		{
			PortalUID folder = PortalUID.getPortalUID("Favorites", "default", FOLDER + iFolderIndex, iFolderType);
			CATSetting setting = getSetting();
			setting.setString(REPOSITORY, FOLDER + "." + iFolderIndex + ".ID", folder.toStringWithoutParameters(), (sbyte) 0);
			setting.setString(REPOSITORY, FOLDER + "." + iFolderIndex + ".Name", iFolderName, (sbyte) 0);
			setting.setInt(REPOSITORY, FOLDER + "." + iFolderIndex + ".Count", 0);
			setting.saveRepo(REPOSITORY);
			folder.addParameter("Nickname", iFolderName);
			return folder;
		}

		/// <summary>
		/// The identifier ("RichAtt:Workspace_ID") and name ("RichAtt:Workspace_Name") of the root
		/// folder of that index; null when there is none.
		/// </summary>
		public virtual java.util.Hashtable getFolderRootInformation(CATSession iSession, int iFolderIndex)
		{
			CATSetting setting = getSetting();
			System.String id = setting.getString(REPOSITORY, FOLDER + "." + iFolderIndex + ".ID", null);
			if (id == null)
				return null;
			java.util.Hashtable information = new java.util.Hashtable();
			information.put("RichAtt:Workspace_ID", id);
			information.put("RichAtt:Workspace_Name", setting.getString(REPOSITORY, FOLDER + "." + iFolderIndex + ".Name", ""));
			return information;
		}

		/// <summary>
		/// Bookmarks the object in the root folder under the name; an object bookmarked there
		/// already stays as it is. False for a folder that is not a root folder.
		/// </summary>
		public virtual bool bookmarkElement(CATSession iSession, PortalUID iCurrentFolder, System.String iBookmarkName, PortalUID iElementID, System.String[] iMetadata)
		{
			int index = getFolderIndex(iCurrentFolder);
			if (index < 0 || iElementID == null)
				return false;
			CATSetting setting = getSetting();
			System.String prefix = FOLDER + "." + index + ".";
			int count = setting.getInt(REPOSITORY, prefix + "Count", 0);
			for (int i = 1; i <= count; i++)
			{
				PortalUID bookmark = PortalUID.getPortalUID(setting.getString(REPOSITORY, prefix + i, null));
				if (bookmark != null && bookmark.toStringWithoutParameters().Equals(iElementID.toStringWithoutParameters()))
					return true;
			}
			PortalUID element = PortalUID.getPortalUID(iElementID.ToString());
			if (iBookmarkName != null)
				element.addParameter("Nickname", iBookmarkName);
			setting.setString(REPOSITORY, prefix + (count + 1), element.ToString(), (sbyte) 0);
			setting.setInt(REPOSITORY, prefix + "Count", count + 1);
			setting.saveRepo(REPOSITORY);
			return true;
		}

		/// <summary>
		/// The objects bookmarked in the root folder; null when it holds none.
		/// </summary>
		public virtual PortalUID[] getDocsFromFatherID(CATSession iSession, PortalUID iFatherURI, System.String iCreatorID)
		{
			int index = getFolderIndex(iFatherURI);
			if (index < 0)
				return null;
			CATSetting setting = getSetting();
			System.String prefix = FOLDER + "." + index + ".";
			java.util.Vector bookmarks = new java.util.Vector();
			int count = setting.getInt(REPOSITORY, prefix + "Count", 0);
			for (int i = 1; i <= count; i++)
			{
				PortalUID bookmark = PortalUID.getPortalUID(setting.getString(REPOSITORY, prefix + i, null));
				if (bookmark != null)
					bookmarks.addElement(bookmark);
			}
			if (bookmarks.isEmpty())
				return null;
			PortalUID[] result = new PortalUID[bookmarks.size()];
			bookmarks.copyInto(result);
			return result;
		}

		public virtual bool isBookmarkUID(PortalUID uid)
		{
			return false;
		}

		public virtual PortalUID getBookmarkOriginalUid(PortalUID uid)
		{
			return uid;
		}

		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
