namespace com.quavanex.enovcollaborativeworkspace.enovcwsjdialogctrl {
    using System;
    using java.util;
    using com.quavanex.PPRNBbase.uid;
    using com.quavanex.catjsystem;
    using com.quavanex.enovfederationaccess.enovfedeutils;
    using com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces;
    using com.quavanex.enovcollaborativeworkspace.enovcwsutils;

    /// <summary>
    /// The tree's nodes: its root is the user's root workspace (a workspace of the folder category
    /// "root" that he owns, made with his content on first use, FolderCreationUtils); a node's
    /// children are the workspaces it holds that the user may read, then its documents, each key
    /// carrying its name as Nickname (and a bookmark its type as Extension).
    /// </summary>
    public partial class ENOVWorkspaceTreeModel
    {
        static ENOVWorkspaceTreeModel()
        {
            _trace = CATTrace.getTrace("ENOVWorkspaceTreeModel");
            COMPONENT_NAME = "ENOVWorkspaceTreeModel";
            _updateWsNotification = new ENOVWorkspaceNotification();
        }

        /// <summary>
        /// The identifier of the user's root workspace, made (with the user's content) when he has
        /// none.
        /// </summary>
        public static String getUserRoot(CATSession iSession)
        {
            String user = "" + iSession.getUserID();
            LORDELORAccess access = LORDELORAccessFactory.getAccess(iSession);
            int root = FolderClassificationUtils.getInstance(iSession).declareCategory("root");
            String wid = access.getWIDFromTypeWorkspace("root", user);
            if (wid == null)
            {
                wid = PortalUID.getPortalUID("Workspace", "default", "root#Workspace_ID#" + GUIDGenerator.generate(), "Workspace").ToString();
                access.CreateAdminFolder(user, user, wid, "" + root);
                new FolderCreationUtils(user).createUserContent(iSession, wid);
            }
            return wid;
        }

        public void init(CATSession iSession, String[] iArgs)
        {
            _rootNode = PortalUIDServices.convertToUID(getUserRoot(iSession));
            if (_trace.isActivated()) _trace.println("ENOVWorkspaceTreeModel.init root=" + _rootNode);
        }

        /// <summary>
        /// The children of a workspace node (none for another node).
        /// </summary>
        public Vector needChildren(PortalUID iKey)
        {
            Vector children = new Vector();
            if (!iKey.getID().StartsWith("root") && !iKey.getID().StartsWith("Workspace"))
                return children;
            LORDELORAccess access = LORDELORAccessFactory.getAccess(_session);
            String wid = PortalUIDTreeUtils.extractRealPUID(iKey).ToString();
            ENOVContainer workspaces = access.getAllWSChild(wid);
            for (int i = 0; i < workspaces.size(); i++)
            {
                ENOVMap workspace = (ENOVMap) workspaces.elementAt(i);
                if (!ENOVACLUtils.canUserReadWorkspace(_session, workspace))
                    continue;
                PortalUID child = PortalUIDServices.convertToUID(access.getArgs(workspace, "Workspace_ChildID"));
                if (child == null)
                    continue;
                child.addParameter("Nickname", access.getArgs(workspace, "Workspace_Name"));
                children.addElement(child);
            }
            ENOVContainer documents = access.getDocsFromWSID(wid);
            for (int i = 0; i < documents.size(); i++)
            {
                ENOVMap document = (ENOVMap) documents.elementAt(i);
                PortalUID child = PortalUIDServices.convertToUID(access.getArgs(document, "Document_ID"));
                if (child == null)
                    continue;
                child.addParameter("Nickname", access.getArgs(document, "Document_Name"));
                if (child.getID().StartsWith("Bookmark") && access.getArgs(document, "Document_MimeType").Length > 0)
                    child.addParameter("Extension", access.getArgs(document, "Document_MimeType"));
                children.addElement(child);
            }
            return children;
        }
    }
}
