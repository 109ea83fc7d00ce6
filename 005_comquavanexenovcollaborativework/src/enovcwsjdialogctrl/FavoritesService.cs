namespace com.quavanex.enovcollaborativeworkspace.enovcwsjdialogctrl {
    using System;
    using com.quavanex.catjsystem;
    using com.quavanex.PPRNBbase.favorites;
    using com.quavanex.PPRNBbase.uid;
    using java.util;
    using com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces;
    using com.quavanex.enovcollaborativeworkspace.enovcwsutils;
    using com.quavanex.enovfederationaccess.enovfedeutils;
    using com.quavanex.enovcollaborativeworkspace.exception;
    using com.quavanex.enovcollaborativeworkspace.services;

    /// <summary>
    /// Adapts bookmark and workspace storage calls to the favourites interface used by the dialog.
    /// </summary>
    public class FavoritesService : FavoritesServiceIF
    {
		/// <summary>
		/// Constructor
		/// </summary>
		public FavoritesService()
		{
		}

		/// <summary>
		/// Bookmark an element
		/// </summary>
		/// <param name="iSession">session</param>
		/// <param name="iCurrentFolder">current folder</param>
		/// <param name="iBookmarkName">bookmark name</param>
		/// <param name="iElementID">element ID</param>
		/// <param name="iMetadata">metadata</param>
		/// <returns>true if the bookmark correctly created</returns>
		public virtual bool bookmarkElement(CATSession iSession,PortalUID iCurrentFolder, String iBookmarkName,PortalUID iElementID, String[] iMetadata)
		{
			// Bookmark failures are printed and reported only through the false return value;
			// callers get no exception.
			bool tempRet = false;

            try
            {
                BookmarkService.bookmarkElement(iSession,iCurrentFolder,iBookmarkName,iElementID,iMetadata);
                tempRet = true;
            }
            catch(BookmarkException ex)
            {
                ex.printStackTrace();
            }
			return tempRet;
		}

		/// <summary>
		/// Return whether the uid is a bookmark or a document
		/// </summary>
		/// <param name="uid">uid to testd</param>
		/// <returns>true if the uid is a bookmark</returns>
		public virtual  bool isBookmarkUID(PortalUID uid)
		{
			// A bookmark is a UID from the "Workspace" adapter whose ID starts with "Bookmark"; a
			// null UID or ID yields false.
			return (uid != null && "Workspace".Equals(uid.getAdapter()) && uid.getID()!=null && uid.getID().StartsWith("Bookmark"));
		}

		/// <summary>
		/// gets booked mark original uid
		/// </summary>
		/// <param name="uid">bookmark uid</param>
		/// <returns>original uid</returns>
		public virtual  PortalUID getBookmarkOriginalUid(PortalUID uid)
		{
			// Non-bookmark UIDs are returned unchanged; for a bookmark the result may be null when
			// its record is empty.
			PortalUID ret = uid;
			if (isBookmarkUID(uid))
			{
	  
				PortalUID muid =  PortalUIDTreeUtils.extractRealPUID(uid);
				if (muid != null)
				{
					// Only the first record of the container is read, and a null container keeps
					// the bookmark UID itself as the result.
					ENOVContainer v = LORDELORAccessFactory.getAccess().getAllFromDocument(muid.ToString());
					if (v != null)
					{
						ENOVMap m = (ENOVMap)v.elementAt(0);
						if (m == null || m.isEmpty())
							ret = null;
						else
						{
							// The original target is rebuilt from the "Document_Path" value of
							// that record.
							String retstr = LORDELORAccessFactory.getAccess().getArgs(m, "Document_Path");
							ret = PortalUIDServices.convertToUID(retstr);
						}
					}
				}
			}
			return ret;
		}

		/// <summary>
		/// get the documents from father id ie the ws
		/// </summary>
		/// <param name="iFatherURI">uid of the folder being browsed</param>
		/// <param name="iSession">session</param>
		/// <param name="iCreatorID">creator id</param>
		/// <returns>uids contained in this direcory</returns>
		public virtual  PortalUID[] getDocsFromFatherID(CATSession iSession,PortalUID iFatherURI, String iCreatorID)
		{
			// Returns null rather than an empty array when the folder holds no documents.
			PortalUID[] result = null;
			ENOVContainer v = null;
			// A creator ID narrows the lookup to that creator's documents; parameters are stripped
			// from the folder UID before querying.
			if (iCreatorID != null)
				v = LORDELORAccessFactory.getAccess(iSession).getDocsFromWSID(iFatherURI.toStringWithoutParameters(), iCreatorID);
			else
				v = LORDELORAccessFactory.getAccess(iSession).getDocsFromWSID(iFatherURI.toStringWithoutParameters());
			if(v != null && v.size() > 0)	
			{
				int maxentries = v.size();
				result = new PortalUID[maxentries];
				for (int i = 0;i < maxentries; i++)
				{	
					ENOVMap m = (ENOVMap)v.elementAt(i);
					// Each entry's "Document_ID" becomes one UID, keeping the container's order.
					result[i] = PortalUID.getPortalUID(LORDELORAccessFactory.getAccess(iSession).getArgs(m, "Document_ID"));

				}
			}
			return result;
        }

		/// <summary>
		/// retrieves the document information
		/// </summary>
		/// <param name="iSession">session</param>
		/// <param name="iDocURI">document uid</param>
		/// <returns>document info</returns>
		public virtual  Hashtable getDocumentInformation(CATSession iSession,PortalUID iDocURI)
		{
            // Null is returned when no record or an empty record is found; otherwise only the
            // first record is used.
            Hashtable retTable = null;
            ENOVContainer v = LORDELORAccessFactory.getAccess(iSession).getAllFromDocument(iDocURI.toStringWithoutParameters());
            if(v != null && v.size() > 0)	
            {
				ENOVMap m = (ENOVMap)v.elementAt(0);
				if(m != null && !m.isEmpty()){
					Object[] keys = m.keys();
					if (keys != null)
					{
						int keySize = keys.Length;
						retTable = new Hashtable(keySize);
						for (int i = 0; i < keySize; i ++)
						{
							Object value = null;
							// Null keys and null values are skipped, and every kept value is
							// stored as its string form.
							if (keys[i] != null)
								value = m.get(keys[i]);
							if (value != null)
							{	
								retTable.put(keys[i].ToString(),  value.ToString());
							}
						}
					}
				}
			}
			return retTable;
        }

		/// <summary>
        /// returns the information related to the clock folder.
        /// </summary>
		/// <param name="iFolderIndex">Index of the folder, for each existing clock folder</param>
        /// <returns>Hastable that contains the information for imbric the tree</returns>
        /// <exception cref="PropertyNotDefinedException">if this method is not implemented by the DataManager.</exception>
		public virtual  Hashtable getFolderRootInformation(CATSession iSession, int iFolderIndex)
		{
            Hashtable retTable = null;
			// The folder index is passed to the store as decimal text.
			ENOVContainer v = LORDELORAccessFactory.getAccess(iSession).getAllWorkspaceRoot(""+iFolderIndex);
            if(v != null && v.size() > 0)	
            {
				ENOVMap m = (ENOVMap)v.elementAt(0);
				if(m != null && !m.isEmpty()){
					Object[] keys = m.keys();
					if (keys != null)
					{
						int keySize = keys.Length;
						retTable = new Hashtable(keySize);
						for (int i = 0; i < keySize; i ++)
						{
							Object value = null;
							if (keys[i] != null)
								value = m.get(keys[i]);
							// Every key of the root record, with its value, is written to standard
							// error on each call.
							Console.Error.WriteLine("getFolderRootInformation ["+keys[i]+"]="+value);
							if (value != null)
							{	
								retTable.put(keys[i].ToString(),  value.ToString());
							}
						}
					}
				}
			}

            return retTable;
        }

        /// <summary>
        /// Create a folder.
        /// </summary>
        /// <param name="iSession">Session</param>
        /// <param name="iFolderType">Type of folder created</param>
        /// <param name="iParentUID">Folder parent</param>
        /// <returns>The created folder PortalUID</returns>
		/// <exception cref="PropertyNotDefinedException">if this method is not implemented by the DataManager.</exception>
        /// <exception cref="InsufficientRightException">if the connected user has no right to create a folder here.</exception>
        /// <exception cref="ConstraintViolationException">if a constraint has been violate and the folder could not be created.</exception>
		public virtual  PortalUID createFolder(CATSession iSession, String iFolderName, String iUserID, String iFolderType, PortalUID iParentUID)
		{
			// This overload creates nothing and always returns null.
			return null;
		}

		/// <summary>
        /// Create a folder.
        /// </summary>
        /// <param name="iSession">Session</param>
        /// <param name="iFolderType">Type of folder created</param>
        /// <param name="iFolderIndex">Index of the folder</param>
        /// <returns>The created folder PortalUID</returns>
		/// <exception cref="PropertyNotDefinedException">if this method is not implemented by the DataManager.</exception>
        /// <exception cref="InsufficientRightException">if the connected user has no right to create a folder here.</exception>
        /// <exception cref="ConstraintViolationException">if a constraint has been violate and the folder could not be created.</exception>
		public virtual  PortalUID createFolder(CATSession iSession, String iFolderName, String iUserID, String iFolderType, int iFolderIndex)
		{
			// A fresh GUID makes each new folder's workspace ID unique, e.g.
			// "Workspace#Workspace_ID#" followed by the GUID.
			String guidWS = GUIDGenerator.generate();
			PortalUID uriWS = PortalUID.getPortalUID("Workspace", "default", "Workspace#Workspace_ID#" + guidWS,iFolderType);
			// The nickname is a UID parameter, so it is dropped from the string stored below but
			// kept on the returned UID, where the tree reads it as the label.
			uriWS.addParameter("Nickname", "Remote File Place");
			LORDELORAccessFactory.getAccess(iSession).CreateAdminFolder(iFolderName, iUserID, uriWS.toStringWithoutParameters(),""+iFolderIndex);
			return uriWS;
		}
    }
}
