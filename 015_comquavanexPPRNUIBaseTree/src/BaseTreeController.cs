/*
 * Hosts the tree widget of a dialog. onCreate builds an AdapterTreeModel for the RemoteFile
 * adapter and a fixed default root, and gives it a contextual-menu model. It then sets the model
 * on _tree and expands the root key. Last, it registers onHookup for BaseTreeNotification on the
 * session hookup. When BaseTreeAddNewRoot sends a type-1 notification, onHookup bookmarks the new
 * root and refreshes the tree from its root key. _tree must exist before onCreate runs.
 */
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;

using com.quavanex.PPRNBbase.uid;

using com.quavanex.PPRNBregistry.action.model;
using com.quavanex.PPRNBregistry.dialog;

using com.quavanex.PPRNUIBaseTree.notification;

namespace com.quavanex.PPRNUIBaseTree
{
    public class BaseTreeController : LORDELORWidgetDialog {
        private const string COMPONENT_NAME="PPRNUIBaseTree";
        private static com.quavanex.catjsystem.catjsymonitor.CATIMonitor _trace;

        public CATTree _tree;
        public PortalUID current_uid;

        public BaseTreeController(CATDialog iParent,string iName)
            : base(iParent,iName,"LORDELORBaseTree") {
            current_uid = null;
        }

        public BaseTreeController() {
            current_uid = null;
        }

        public override string getCtrlName() {
            return "BaseTreeWD";
        }

        /// <summary>
        /// The adapter name passed to the tree model.
        /// </summary>
        public virtual string getInputAdapter() {
            string inputAdapter = "RemoteFile";
            return inputAdapter;
        }

        public virtual PortalUID getInputRootAdapter() {
            // The default root. Its Nickname parameter becomes the bookmark label when the
            // favorites folder is seeded.
            PortalUID rootAdapter = PortalUID.getPortalUID("UID/RemoteFile/default/root.DEFAULTTREEROOT?Nickname=Remote File Tree");
            return rootAdapter;
        }

        // Methods

        public override void onCreate(CATDialog iDialog,
            CATNotification iNotification,
            object iData) {
            AdapterTreeModel          treeModel;
            //  création du model
            treeModel = new AdapterTreeModel(iDialog.getSession(), getInputAdapter(), getInputRootAdapter(), iDialog);
            // creation du model du menu contextuel
            treeModel.setContextualMenuModel(new ActionMenuModel(_tree, this));
            //  ajout du modele à l'arbre
            _tree.setKeyModel(treeModel);
            //  expansion du noeud racine
            _tree.expandKey(treeModel.getRootKey());
            // rajout d'un hookup pour escalader à l'init d'un noeud
            CATHookup uiHookup=CATHookup.getHookup(iDialog.getSession());
            BaseTreeNotification bNotification=new BaseTreeNotification();
            // The notification instance selects which notifications reach onHookup. The
            // registration is made again on each onCreate.
            uiHookup.addCallback(bNotification,this,"onHookup",null);
        }

        public virtual void onHookup(CATDialog iDialog,
             CATNotification iNotification,
             object iData) {
            BaseTreeNotification bNotification =
                 (BaseTreeNotification)iNotification;
            AdapterTreeModel treeModel ;
            int notificationType=bNotification.getNotificationType();
            switch (notificationType)
            {
            // Sent by BaseTreeAddNewRoot.onAddButton; other types are ignored.
            case 1:
                treeModel=(AdapterTreeModel)_tree.getKeyModel();
                // rajout de la racine demandée
                if (iDialog==null)
                    treeModel.addRootURI(CATSession.getCurrentSession(),bNotification.getRootURI());
                else
                    treeModel.addRootURI(iDialog.getSession(),bNotification.getRootURI());
                // mise à jour du sous-arbre
                treeModel.refreshNode(treeModel.getRootKey());

                break;
            }
        }
    }
}
