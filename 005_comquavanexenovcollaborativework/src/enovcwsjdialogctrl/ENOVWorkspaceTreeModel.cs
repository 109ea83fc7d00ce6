/*
 * Supplies a key-based tree model for a workspace dialog, where each node key is the string form
 * of a PortalUID. The constructor resolves the session user, runs init and installs a contextual
 * menu model. getNodeInfo parses a key, derives its label and icon from the prefix of the UID id
 * ("root", "Workspace", "Document", "Report", "Reference", "Bookmark") and can list child keys.
 * getFatherKey asks the access layer for a parent and otherwise returns getRootKey.
 * getContextualMenu retargets one shared menu model at the clicked node. _currentNode is filled as
 * a side effect of getNodeInfo, so getCurrentNode depends on which nodes have already been
 * rendered.
 */
namespace com.quavanex.enovcollaborativeworkspace.enovcwsjdialogctrl {
    using System;
    using java.util;
    using com.quavanex.PPRNBbase.uid;
    using com.quavanex.catjdialog;
    using com.quavanex.enovcollaborativeworkspace.enovcwsutils;
    using com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces;
    using com.quavanex.PPRNBbase.icon;
    using com.quavanex.catjsystem;
    using com.quavanex.catjsystem.catjsypo;
    using com.quavanex.enovfederationaccess.enovfedeutils;
    using com.quavanex.PPRNBregistry.action.model;
    using com.quavanex.PPRNBregistry.dialog.interfaces;

    public partial class ENOVWorkspaceTreeModel : CATKeyTreeModelBase, CATKeyTreeModel, CATKeyTreeModelCtxMenuEx, CATKeyTreeModelFatherEx
    {
		public static String COMPONENT_NAME;
		private static ENOVWorkspaceNotification _updateWsNotification;
		/// <summary>
		/// When null, getRootKey returns the placeholder "No root", and getNodeInfo uses null as
		/// the fallback current node.
		/// </summary>
		private PortalUID _rootNode = null;
		/// <summary>
		/// Set only inside getNodeInfo, when a rendered key's id equals the current node's id.
		/// </summary>
		private PortalUID _currentNode = null;
		private CATDialog _dialog;
		private CATSession _session = null;
		private static CATTrace _trace;
		private ActionMenuModel _menuModel = null;
		private CATACL _aclWSChild = null;
		private bool debug = false;
		private CATIUser sid = null;
		private CATSecurityToken _readAccess = CATSecurityToken.get("Read Access");
		private CATSecurityToken _writeAccess = CATSecurityToken.get("Write Access");
		private ENOVMap WSProperties = new ENOVMap();
		private String WOWNER;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="dialog">container dialog</param>
		/// <param name="iWidget">widget</param>
		/// <param name="iArgs">arguments</param>
		public ENOVWorkspaceTreeModel(CATDialog dialog,LORDELORWidgetDialogIF iWidget, String[] iArgs)
		{
			if (_trace.isActivated()) _trace.println("constructeur ENOVWorkspaceTreeModel(CATDialog dialog )");
			_dialog = dialog;
			// The debug flag reflects the trace state only at construction time.
			if (_trace.isActivated()) debug = true;
			// Gets the user info for security
			String userID= this._dialog.getSession().getUserID()+"";
			_session = dialog.getSession();
			// Looks up the user object by the session's login id.
			sid = _session.getPO().getUserFromLogin(userID);

			// init runs before the menu model is installed.
			init(_session, null);
			setContextualMenuModel(new WorkspaceMenuModel(dialog,iWidget));
		}

		/// <summary>
		/// Gets the root node key
		/// </summary>
		/// <returns>root node key</returns>
		public override String getRootKey()
		{
			// The root key is the root UID's string form; getFatherKey falls back to this value,
			// so it may return "No root".
			if(_rootNode != null){
				_trace.println("_rootNode="+_rootNode.ToString());
				return _rootNode.ToString();
			}
			_trace.println("_rootNode is null");
			return "No root";
		}

		/// <summary>
		/// retrieves the nodeInfo
		/// </summary>
		/// <param name="iKey">key</param>
		/// <param name="iGetChildren">gets the children</param>
		/// <returns>node informationss</returns>
		public override CATTreeNodeInfo getNodeInfo(String iKey,
			bool iGetChildren)
		{
			if (_trace.isActivated()) _trace.println("************************************************* dans getNodeInfo("+iKey+","+iGetChildren+") ########################################################");
			PortalUID key = PortalUIDServices.convertToUID(iKey);
			
			// Keys that do not parse, or a missing access layer, give a placeholder node labelled
			// "???" with the flag false and no children.
			if(key == null || LORDELORAccessFactory.getAccess() == null)
			{
				CATTreeNodeInfo temp = new CATTreeNodeInfo(false); 
				temp.setLabel("???");
				temp.setIcon("icons/small/I_PNRFavFile.gif");
				return temp;
			}else{

				String keyId = key.getID();
				bool isRoot = false;
				// The constructor flag is true only for ids starting with "root" or "Workspace";
				// every other prefix gets false.
				if(keyId.StartsWith("root") || keyId.StartsWith("Workspace"))
					isRoot = true;
				else
					isRoot = false;
			
				CATTreeNodeInfo info = new CATTreeNodeInfo(isRoot); 

				//label de la racine
				Hashtable nameHash = key.extractParameters();
				if (_trace.isActivated())
					_trace.println("Namehash="+nameHash);
        
				//Username
				String userName= this._session.getUserID()+"";
				// Root ids, and keys without a Nickname parameter, get the catalog's HomeFolder
				// text formatted with the user name; for example a pattern "{0} Home" with user
				// "u1" gives "u1 Home". If the catalog has no entry, the same text is built by
				// concatenation.
				if (keyId.StartsWith("root") || nameHash == null || nameHash.get("Nickname") == null ) {
					String temps = this._dialog.getSession().getMessageCatalog().get("WorkspaceTree","HomeFolder");
					if(temps==null) 
						temps = userName+" Home"; 
					else {
						temps = java.text.MessageFormat.format(temps, new Object[] { userName });
					}       
					info.setLabel(temps);
				}
				else {
					info.setLabel((String)nameHash.get("Nickname"));
				}
				//icone du node
				if(_trace.isActivated())
					_trace.println("---------------getIcon---------------");
				// This block stands apart from the if/else chain below, so a Document id keeps
				// this icon and then only reaches the final "no icon" trace.
				if (keyId.StartsWith("Document")){
					String currentIcon = IconsServices.getIconName(_dialog.getSession(), key.getExtension());
					if(currentIcon == null)
						currentIcon = "icons/small/I_PNRFavFile.gif";
					info.setIcon(currentIcon); 
				}
				if (keyId.StartsWith("Report"))
					info.setIcon("icons/small/I_PNRFavFile.gif"); 
				else if (keyId.StartsWith("Reference"))
					info.setIcon("icons/small/I_PNRFavRef.gif"); 
				else if (keyId.StartsWith("Bookmark"))
				{
					// Bookmark icon lookup order: the Extension parameter, then the generic
					// "Bookmark" entry, then a fixed gif.
					String ext = nameHash != null ? (String)nameHash.get("Extension") : null;
					String bkIcon = null;
					if (ext != null)
						bkIcon = IconsServices.getIconName(_dialog.getSession(),ext);
					if (bkIcon == null)
						bkIcon = IconsServices.getIconName(_dialog.getSession(),"Bookmark");
					if (bkIcon == null)
						bkIcon = "icons/small/I_PNRFavBkmk.gif";
					info.setIcon(bkIcon);
				}
				else if (keyId.StartsWith("root") || keyId.StartsWith("Workspace"))
				{
					PortalUID currentRoot = null;
					// The current node comes from the session property "SetAsCurrentNode" when it
					// holds a PortalUID; otherwise _rootNode is used.
					Object userCurrentShortcutProperty = _session.getProperty("SetAsCurrentNode");
					if (_trace.isActivated())
						_trace.println("SetAsCurrentNode="+userCurrentShortcutProperty);
					if ((userCurrentShortcutProperty != null) && (userCurrentShortcutProperty is PortalUID))
					{
						_trace.println("SetAsCurrentNode.getClass().toString()="+userCurrentShortcutProperty.GetType().ToString());
						currentRoot = (PortalUID) userCurrentShortcutProperty;
					}
					else
						currentRoot = _rootNode;
				
					_trace.println("SetAsCurrentNode en session="+currentRoot);

					// A root key with no current node gets the current icon. A root whose string
					// form differs from the current node gets the folder icon; a matching root is
					// handled by the id comparison further down.
					if(keyId.StartsWith("root") && currentRoot == null){
						_trace.println("ICONE = I_PNRFavCurrent cas 1");
						info.setIcon("icons/small/I_PNRFavCurrent.gif");
					} 
					else if(keyId.StartsWith("root") && (currentRoot == null || !key.ToString().Equals(currentRoot.ToString()))){
						_trace.println("ICONE = I_PNRFavFolder cas 1");
						info.setIcon("icons/small/I_PNRFavFolder.gif"); 
					}
					else if(keyId.StartsWith("Workspace") && (currentRoot == null || !keyId.Equals(currentRoot.getID()))){
						_trace.println("ICONE = I_PNRFavFolder cas 2");
						String icon = null;
						if (nameHash != null)
						{
							String isShared = (String) nameHash.get("SharedWS");
							if (isShared != null && isShared.Equals("1"))
								icon = IconsServices.getIconName(this._dialog.getSession(), "SharedWorkspace");
						}
						if (icon == null)
						{
							icon = IconsServices.getIconName(this._dialog.getSession(), key.getExtension());
							if (icon == null)
								icon = "icons/small/I_PNRFavFolder.gif";
						} 
						info.setIcon(icon); 
					}
					else if(keyId.Equals(currentRoot.getID())){
						_currentNode = key;
						String icon = null;
						if (nameHash != null)
						{
							String isShared = (String) nameHash.get("SharedWS");
							if (isShared != null && isShared.Equals("1"))
								icon = IconsServices.getIconName(_dialog.getSession(), "CurrentSharedWorkspace");
						}
						if (icon == null)
							icon = "icons/small/I_PNRFavCurrent.gif";
						info.setIcon(icon); 
					}
					else
						_trace.println("PAS D'ICONE !!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
				}else
					_trace.println("PAS D'ICONE !!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
				//children des nodes
				if (iGetChildren)
				{
					// needChildren returns PortalUID elements, which are turned back into key
					// strings in the same order.
					Vector vectorChildren = needChildren(key);
					int vectorChildrenSize = vectorChildren.size();
					String[] childrenKeys = new String[vectorChildrenSize];
					for(int i = 0; i < vectorChildren.size(); i ++)
						childrenKeys[i]=((PortalUID)vectorChildren.elementAt(i)).ToString();
					info.setChildrenKeys(childrenKeys);
				}
				return info;
			}
		}

        /// <summary>
        /// Only traces the notification type; the tree state is not changed.
        /// </summary>
        public void onHookup(CATDialog iDialog, CATNotification iNotification,
                                      Object iData)
        {
        	if (_trace.isActivated()) _trace.println("on est passe dans le onHookup de WorkspaceTreeModel");
			if (_trace.isActivated()) _trace.println("on est passe une notification de type :" + iNotification.GetType().ToString());
			if(iNotification is CATTreeExpandNotification)
				if (_trace.isActivated()) _trace.println("on est passe dans le onHookup de WorkspaceTreeModel -> notification de type CATTreeExpandNotification");
			if(iNotification is ENOVWorkspaceNotification)
				if (_trace.isActivated()) _trace.println("on est passe dans le onHookup de WorkspaceTreeModel");

        }

        public void setContextualMenuModel(ActionMenuModel menuModel)
        {
            if (_trace.isActivated())
                _trace.println("ds setContextualMenuModel");

            _menuModel = menuModel;
        }


		public override String getFatherKey(String iKey)
		{
			_trace.println("dans getFatherKey iKey="+iKey);
			String fatherKey = null;
			
			String userName = this._session.getUserID()+"";
			// The lookups use the UID reduced by extractRealPUID, not the raw key.
			String shortenedKeyValue = PortalUIDTreeUtils.extractRealPUID(PortalUIDServices.convertToUID(iKey)).ToString();
			
			PortalUID key = PortalUIDServices.convertToUID(iKey);
			// Workspaces are resolved by child id and user name, and documents by document id.
			// Other prefixes leave fatherKey null.
			if(key.getID().StartsWith("Workspace")){
				String fatherKeyValue = LORDELORAccessFactory.getAccess().getWS_FatherFromWS_Child(shortenedKeyValue,userName);
				fatherKey = PortalUIDTreeUtils.extractRealPUID(PortalUIDServices.convertToUID(fatherKeyValue)).ToString();
			}else if(key.getID().StartsWith("Document")){
				String fatherKeyValue = LORDELORAccessFactory.getAccess().getWSFatherIDWithDID(shortenedKeyValue);
				fatherKey = PortalUIDTreeUtils.extractRealPUID(PortalUIDServices.convertToUID(fatherKeyValue)).ToString();
			}
			_trace.println(" --> father="+fatherKey);
			// Root keys report no parent, whatever was computed above. Any other key without a
			// parent is attached to the root key.
			if(key.getID().StartsWith("root"))
				return null;
			if(fatherKey == null)
				fatherKey = getRootKey();
			_trace.println(" --> father="+fatherKey);
			return fatherKey;
		}

		#region CATKeyTreeModelCtxMenuEx Members

		public override CATMenuModel getContextualMenu(String iKey)
        {
            if (_trace.isActivated())
                _trace.println("ds getContextualMenu, iKey=" + iKey);

              // A single menu model instance serves every node; each call overwrites its target
              // UID, so it must be used before the next call.
              PortalUID key = PortalUIDServices.convertToUID(iKey);

              _menuModel.setObjectUID(_dialog.getSession(), key);

			return _menuModel;

        }

		#endregion

        /// <summary>
        /// Returns the last workspace matched as current in getNodeInfo, or null if none has been
        /// rendered yet.
        /// </summary>
        public PortalUID getCurrentNode()
        {
            return _currentNode;
        }
    }
}
