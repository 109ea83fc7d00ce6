/*
 * Runs a dialog that adds a RemoteFile path as a new tree root. onCheckPathButton starts the
 * adapter and asks whether the typed path is a valid object, then shows the answer in _checkLabel.
 * onAddButton builds the same kind of URI, adds the typed name as its Nickname and sends a type-1
 * BaseTreeNotification through the session hookup. It then closes the dialog;
 * BaseTreeController.onHookup stores and shows the root. Cancel only closes.
 */
using com.quavanex.catjdialog;
using com.quavanex.PPRNUIBaseTree.notification;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBregistry.adapter;
using com.quavanex.PPRNBregistry.services.query;

namespace com.quavanex.PPRNUIBaseTree
{
    public class BaseTreeAddNewRoot : CATUserDialog {
        //  Members variables
        public CATLabel _checkLabel;
        public CATTextField _pathvalue;
        public CATTextField _namevalue;

        public BaseTreeAddNewRoot(CATDialog iParent , string iName)
            : base(iParent,
                iName,
                "BaseTreeAddNewRootCmd") {
        }

        public BaseTreeAddNewRoot() {
        }

        /// <summary>
        /// Shows whether the typed path is an object of the adapter, asked through its registered
        /// query result model (the adapter started in the session).
        /// </summary>
        public virtual void onCheckPathButton(CATDialog iDialog,
             CATNotification iNotification,
             object iData) {
            // Built from fixed parts plus the typed path, the same way onAddButton builds the root
            // it adds.
            PortalUID pathUri=PortalUID.getPortalUID("RemoteFile","default",_pathvalue.getText(),"DEFAULTTREEROOT");
            try {
                // The adapter is started before its query result model is asked.
                AdapterServices.startAdapter(getSession(),pathUri.getAdapter());
                bool found=LORDELORQueryServices.getQueryResultModel(getSession(),pathUri.getAdapter()).getObject(getSession(),pathUri.ToString()).isObjectValid();
                _checkLabel.setTitle(found ? getNLS("PathFound","The path exists.") : getNLS("PathNotFound","No such path."));
            } catch (CATError e) {
                // A CATError counts as not found, with the error message appended to the text.
                _checkLabel.setTitle(getNLS("PathNotFound","No such path.")+" "+e.getMessage());
            }
        }

        public virtual void onAddButton(CATDialog iDialog,
             CATNotification iNotification,
             object iData) {
            CATHookup uiHookup=CATHookup.getHookup(iDialog.getSession());
            BaseTreeNotification bNotification=new BaseTreeNotification();
            PortalUID rootUri=PortalUID.getPortalUID("RemoteFile","default",_pathvalue.getText(),"DEFAULTTREEROOT");
            // The Nickname becomes the bookmark label when AdapterTreeModel.addRootURI stores this
            // root.
            rootUri.addParameter("Nickname",_namevalue.getText());
            bNotification.setRootURI(rootUri);
            // creation de la racine
            bNotification.setNotificationType(1);
            uiHookup.sendNotification(bNotification);
            //on réalise le unstack
            CATDocumentManager manager =CATDocumentManager.getDocumentManager(iDialog);
            // The notification is sent before the unstack, which closes this dialog.
            manager.unstack();
        }

        public virtual void onCancelButton(CATDialog iDialog,
             CATNotification iNotification,
             object iData) {
            CATDocumentManager.getDocumentManager(iDialog).unstack();
        }
    }
}
