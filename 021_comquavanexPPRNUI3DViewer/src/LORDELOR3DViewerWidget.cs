/*
 * Provides the 3D viewer widget, which offers load, add and bookmark-activate actions and shows
 * documents in a 3D viewer. The constructor registers the widget on the session hookup for two
 * notifications: one asks it to open or add documents, the other asks it to send its current
 * document list. The load and add actions go through the base class, which records loadMode and
 * starts adapter initialization. That initialization then calls back into showDocument or
 * onAfterInitAdaptersKO here. showDocument reads loadMode and scriptsToExecute and then resets
 * both, so each load or add affects only the next display.
 */
using System;
using java.util;
using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNBbase.notification;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.action.defaultkit;
using com.quavanex.PPRNBregistry.action.interfaces;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;

namespace com.quavanex.PPRNUI3DViewer
{
	public class LORDELOR3DViewerWidget : pprnuiviewer.LORDELORViewerWidget
	{
		/// <summary>
		/// The 3D viewer that the actions work on; getSupportedActions, showDocument,
		/// onAfterInitAdaptersKO and onRequestDocs all dereference it, so it must be set before any
		/// of them runs.
		/// </summary>
		public CAT3DViewer viewer;

		/// <summary>
		/// The result of readSettings is discarded here. The hookup callbacks are bound by method
		/// name, so the strings must stay equal to the names of onRequestDocs and onOpenDocs.
		/// </summary>
		public LORDELOR3DViewerWidget( CATDialog iParent,  String iName) : base(iParent, iName, "LORDELOR3DViewerWidget")
		{
			readSettings(iParent.getSession());

			CATHookup hookup = CATHookup.getHookup(CATSession.getCurrentSession());

			hookup.addCallback(new LORDELOR3DVRequestDocsNotification(), this, "onRequestDocs", null);
			hookup.addCallback(new LORDELOR3DVOpenDocsNotification(), this, "onOpenDocs", null);
		}

		/// <summary>
		/// Copies the Vector of supported 3D extensions for the session into a string array of the
		/// same size, in the same order; for example, two entries give a two-element array, and an
		/// empty Vector gives an empty array.
		/// </summary>
		public override String[] readSettings( CATSession _session) /*throws Throwable*/ {
            String[] s = null;
            Vector properties = com.quavanex.PPRNBregistry.services.viewer.LORDELORViewerServices.getListOfSupported3DExtensions(_session);
            int i = properties.size();
            s = new string[i];
            for (int j = 0; j < i; j++)
                s[j] = (String)properties.elementAt(j);
            return s;
        }

		public override String getCtrlName() { return "3DViewerWD"; }

		/// <summary>
		/// The list holds two actions when no 3D viewer descriptor exists and three when one does.
		/// The third action, "Add in viewer", needs a viewer to add into.
		/// </summary>
		public override ActionDescription[] getSupportedActions() {
                     CATViewerDescriptor[] descriptors = viewer.getDescriptors3D();
            	 	 ActionDescription[] list = new ActionDescription[descriptors == null ? 2 : 3];
                     String[] xmlProperties = null;
                     // Falls back to the current session when the widget has none yet.
                     if (getSession() != null)
                             xmlProperties = readSettings(getSession());
                     else
                             xmlProperties = readSettings(CATSession.getCurrentSession());
                     // The method action names are method names on this widget, and they must
                     // match LoadInPerformed, activateBookmarkPerformed and AddInPerformed. The
                     // load and add actions accept the extensions read from the settings.
                     list[0] = new ActionDescriptionImpl(
                                     getNLS("TagLoadInViewer", "Load in viewer"),
                                     xmlProperties,
                                     "$/I_CMD_PNRLoad3DViewer.gif");
                     ((ActionDescriptionImpl)(list[0])).setMethodActionName("LoadInPerformed");
                     ((ActionDescriptionImpl)(list[0])).setInputType(20);

                     // "Activate" applies only to the single extension listed here and reads the
                     // bookmark file through activateBookmarkPerformed.
                     list[1] = new ActionDescriptionImpl(
                                     "Activate",
                                     new String[] {"wvb3d"},
                                     "$/I_CMD_PNRLoad3DViewer.gif");
                     ((ActionDescriptionImpl)(list[1])).setMethodActionName("activateBookmarkPerformed");
                     ((ActionDescriptionImpl)(list[1])).setInputType(2);

                     if(descriptors != null){
                             list[2] = new ActionDescriptionImpl(
                                     getNLS("TagAddInViewer", "Add in viewer"),
                                     xmlProperties,
                                     "$/I_CMD_PNRAdd3DViewer.gif");
                             ((ActionDescriptionImpl)(list[2])).setMethodActionName("AddInPerformed");
                             ((ActionDescriptionImpl)(list[2])).setInputType(20);
                     }
                     return list;
        }

		// gestion de l'erreur pour la fonction asynchrone
		public override void onAfterInitAdaptersKO( PortalUID[] portalUids,
		                                            CATPPRCtrlError e) /*throws Throwable*/ {
            
            // Nothing is shown for a null error. Parameter 1 of the message is set only when at
            // least one UID exists, and it uses the adapter name of the first UID alone.
            if (e != null) {
                CATPPRWidgetError error = new
                        CATPPRWidgetError(e,
                                        "PPRNUI3DViewer",
                                        "check_error");

                if (portalUids != null && portalUids.Length > 0)
                        error.setParameter(1,
                                        com.quavanex.PPRNBregistry.services.adapter.LORDELORAdapterServices.getAdapterNLSName(viewer.getSession(),
                                                portalUids[0].getAdapter()));
				CATMessageServices.displayError(viewer,
												2,
												error);
            }
        }

		/// <summary>
		/// Entries that are null stay null in the string array, so positions still match the
		/// incoming UIDs.
		/// </summary>
		public override void showDocument( PortalUID[] _uid) /*throws Throwable*/ {
            if(_uid==null)
        	  return;
            String[] arelement = new String[_uid.Length];
            for(int i = 0; i < _uid.Length; i++)
                if(_uid[i] != null)
                         arelement[i] = getPortalUIDAsString(_uid[i], viewer);
                else
                        arelement[i] = null;

            // For a load, the documents open in a new viewer together with any pending scripts.
            // The scripts are cleared afterwards so that they run only once. For an add, the
            // documents go into the viewer of the first descriptor; with no descriptor, nothing is
            // shown.
            if (loadMode) {
				viewer.openInNew3DViewerAndExecuteScripts(arelement, scriptsToExecute);
				scriptsToExecute = null;
			}
			else {
				CATViewerDescriptor[] descriptors = viewer.getDescriptors3D();
				if (descriptors != null) {
					viewer.addInViewer(arelement, descriptors[0].getViewerID ());
				}
			}

			// Resetting makes the next display an add unless a later load sets the flag again.
			loadMode = false;

			processFocusNotification ();
		}

		/// <summary>
		/// The command ID selects a load or an add. A null or unknown command ID does nothing.
		/// </summary>
		public virtual void onOpenDocs( CATDialog iDialog,  CATNotification iNotification, Object  iData){
                LORDELOR3DVOpenDocsNotification notif = (LORDELOR3DVOpenDocsNotification) iNotification;

                PortalUID[] uids = notif.getDocumentsID();
                String txt = notif.getCommandID();
                if (txt != null){
                    if (txt.Equals(LORDELOR3DVOpenDocsNotification.OPEN_DOC))
                        LoadInPerformed(uids);
                    else if (txt.Equals(LORDELOR3DVOpenDocsNotification.ADD_DOC))
                        AddInPerformed(uids);
                }
        }

		public virtual void onRequestDocs( CATDialog iDialog, CATNotification iNotification, Object iData){

            // When the viewer reports no documents, no reply notification is sent.
            String[] response = viewer.getDocuments();
            if (response == null)
                return;

            LORDELOR3DVSendDocsNotification notif = new LORDELOR3DVSendDocsNotification();
            notif.setDocumentsID(response);
		
            CATHookup.getHookup(CATSession.getCurrentSession()).sendNotification(notif);
		}
	}
}
