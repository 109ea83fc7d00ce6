/*
 * Shows a tree whose roots are kept as bookmarks in a folder of the user's favorites.
 * getWorspaceRootID looks that folder up by index through the favorites service. If the folder is
 * missing, it creates it and bookmarks the configured root input in it. getRootURIs returns the
 * folder's bookmarks, each turned back into the object it marks. If the folder has none, it
 * bookmarks the configured root and returns only that root. addRootURI adds another bookmark under
 * the same folder. needChildren expands a node through graphWalker, and each contextual-menu
 * request points the one shared menu model at the clicked key.
 */
using com.quavanex.catjdialog;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.favorites;
using java.util;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.exception;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBregistry.action.model;

namespace com.quavanex.PPRNUIBaseTree
{
    public partial class AdapterTreeModel : CATKeyTreeModelBase, CATKeyTreeModel, CATKeyTreeModelCtxMenuEx, CATKeyTreeModelFatherEx {
        public static string COMPONENT_NAME;
        /// <summary>
        /// getRootKey returns this node's string, or "No root" while it is null.
        /// </summary>
        private PortalUID _rootNode = null;
        private CATDialog _dialog;
        private static CATTrace _trace = new CATTrace("PPRNUIBaseTree", "AdapterTreeModel");
        private ActionMenuModel _menuModel = null;
        /// <summary>
        /// The session user ID as text, passed as the owner to every favorites call here.
        /// </summary>
        private string UID;
        private string _adapterInput;
        /// <summary>
        /// The root that is bookmarked when the workspace folder is created, and again when the
        /// folder turns out to be empty.
        /// </summary>
        private PortalUID _rootAdapterInput;
        private GraphWalkerIF graphWalker;

        public AdapterTreeModel(CATSession iSession, string iAdapter, PortalUID iRootURI, CATDialog iParent) {
            _adapterInput = iAdapter;
            _rootAdapterInput = iRootURI;
            if (_trace.isActivated()) _trace.println("constructeur AdapterTreeModel(CATDialog dialog )");
            // Concatenating with "" turns the user ID into a string.
            UID = "" + iSession.getUserID();
            _dialog = iParent;
            init(iSession, null);
        }

        public virtual Vector getRootURIs(CATSession iSession) {
            Vector Result = null;
            PortalUID MyWorkspaceID = getWorspaceRootID(iSession);
            java.lang.System.err.println("MyWorkspaceID=" + MyWorkspaceID);
            FavoritesServiceIF _facAccess = FavoritesAccessFactory.getFavoritesAccess();
            // Test on children
            PortalUID[] child = _facAccess.getDocsFromFatherID(iSession, MyWorkspaceID, UID);
            // Both a null array and an empty array go to the else branch, so the configured root
            // always appears.
            if (child != null && child.Length > 0) {
                int size = child.Length;
                Result = new Vector(size);
                for (int i = 0; i < size; i++) {
                    // A bookmark of the favorites stands for the object it marks.
                    Result.addElement(FavoritesUIDManager.getOriginalPortalUID(iSession, child[i]));
                }
            } else {
                // bookmarkage de _rootAdapterInput
                Hashtable h_temp = _rootAdapterInput.extractParameters();
                string[] @params = new string[0];
                string libelle_doublon = (string) h_temp.get("Nickname");
                // The folder ID can carry a Nickname parameter (getWorspaceRootID adds one), so
                // the bookmark's father is rebuilt from the ID without its parameters.
                PortalUID fatherPID = PortalUID.getPortalUID(MyWorkspaceID.toStringWithoutParameters());
                // The bookmark label is the root's Nickname parameter. A failed bookmark is only
                // logged, and the root is still returned.
                if (!_facAccess.bookmarkElement(iSession, fatherPID, libelle_doublon, _rootAdapterInput, @params))
                    java.lang.System.err.println("Impossible to bookmarl [" + _rootAdapterInput + "]");
                Result = new Vector(1);
                Result.addElement(_rootAdapterInput);
            }
            return Result;
        }

        /// <summary>
        /// The same index is used both to look up the folder and to create it, so the two calls
        /// always point at one folder.
        /// </summary>
        public virtual int getWorkspaceRootIndex() {
            return 7;
        }

        public virtual string getWorkspaceRootName() {
            return "Remote File Place";
        }

        private PortalUID getWorspaceRootID(CATSession iSession) {
            PortalUID Result = null;
            FavoritesServiceIF _facAccess = FavoritesAccessFactory.getFavoritesAccess();
            Hashtable dataWorkspaceRoot = _facAccess.getFolderRootInformation(iSession, getWorkspaceRootIndex());
            // A null table means no folder exists at this index. The new folder is seeded with the
            // root bookmark, so the next getRootURIs finds a child.
            if (dataWorkspaceRoot == null) {
                Result = _facAccess.createFolder(iSession, getWorkspaceRootName(), UID, "roottree", getWorkspaceRootIndex());
                // bookmarkage de _rootAdapterInput
                Hashtable h_temp = _rootAdapterInput.extractParameters();
                string[] @params = new string[0];
                string libelle_doublon = (string) h_temp.get("Nickname");
                PortalUID fatherPID = PortalUID.getPortalUID(Result.toStringWithoutParameters());
                if (!_facAccess.bookmarkElement(iSession, fatherPID, libelle_doublon, _rootAdapterInput, @params))
                    java.lang.System.err.println("Impossible to bookmarl [" + _rootAdapterInput + "]");
            } else {
                // For an existing folder, the ID and display name come from the returned table,
                // and the name is attached as the Nickname parameter.
                Result = PortalUID.getPortalUID((string) dataWorkspaceRoot.get("RichAtt:Workspace_ID"));
                Result.addParameter("Nickname", (string) dataWorkspaceRoot.get("RichAtt:Workspace_Name"));
            }
            return Result;
        }

        /// <summary>
        /// Only stores the bookmark. The caller must refresh the tree, as
        /// BaseTreeController.onHookup does. The label comes from iRootURI's Nickname, for example
        /// the name typed in BaseTreeAddNewRoot.
        /// </summary>
        public virtual void addRootURI(CATSession iSession, PortalUID iRootURI) {
            PortalUID MyWorkspaceID = getWorspaceRootID(iSession);
            FavoritesServiceIF _facAccess = FavoritesAccessFactory.getFavoritesAccess();
            Hashtable h_temp = iRootURI.extractParameters();
            string[] @params = new string[0];
            string libelle_doublon = (string) h_temp.get("Nickname");
            PortalUID fatherPID = PortalUID.getPortalUID(MyWorkspaceID.toStringWithoutParameters());
            if (!_facAccess.bookmarkElement(iSession, fatherPID, libelle_doublon, iRootURI, @params))
                java.lang.System.err.println("Impossible to bookmarl [" + iRootURI + "]");
        }

        public override string getRootKey() {
            if (_trace.isActivated()) _trace.println("getRootKey _rootNode=" + _rootNode);
            if (_rootNode != null) return _rootNode.ToString();
            return "No root";
        }

        /// <summary>
        /// Refreshes only the node of the first UID, so the array needs at least one element.
        /// </summary>
        public virtual void methodCalledOK(PortalUID[] uids) {
            refreshNode(uids[0].ToString());
        }

        public virtual void methodCalledKO(PortalUID[] uids, CATPPRCtrlError e) {
        }

        public virtual Vector needChildren(CATSession iSession, PortalUID ifather) {
            Vector Result = null;
            // Returns null when expand returns null. Otherwise it returns the child IDs in the
            // order expand gives them.
            GraphNodeIF[] child = graphWalker.expand(iSession, ifather, 0);
            if (child != null) {
                Result = new Vector(child.Length);
                for (int i = 0; i < child.Length; i++) {
                    Result.addElement(child[i].getId());
                }
            }
            return Result;
        }

        public virtual void setContextualMenuModel(ActionMenuModel menuModel) {
            if (_trace.isActivated()) _trace.println("ds setContextualMenuModel");
            _menuModel = menuModel;
        }

        /// <summary>
        /// Logs the key and always reports no father.
        /// </summary>
        public override string getFatherKey(string iKey) {
            java.lang.System.err.println("getFatherKey iKey=" + iKey);
            return null;
        }

        /// <summary>
        /// setContextualMenuModel must have run first, as BaseTreeController.onCreate does. The one
        /// model is retargeted on every call, so it reflects the last key asked.
        /// </summary>
        public override CATMenuModel getContextualMenu(string iKey) {
            if (_trace.isActivated()) _trace.println("ds getContextualMenu, iKey=" + iKey);
            PortalUID key_uid = PortalUIDServices.convertToUID(iKey);
            _menuModel.setObjectUID(CATSession.getCurrentSession(),key_uid);
            return _menuModel;
        }
    }
}
