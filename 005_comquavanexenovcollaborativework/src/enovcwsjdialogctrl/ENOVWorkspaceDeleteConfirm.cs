/*
 * Confirms and performs deletion of a list of portal objects, then shows each one's result.
 * onCreate reads a PortalUID array from the session's volatile property "DeletedBoomarkObjects"
 * and wraps it in WSTableModel. onButtonYes deletes each object according to the prefix of its id,
 * stores the returned statuses in the model and broadcasts a workspace notification carrying
 * _parentRefresh. It then turns the dialog into a result view by hiding Yes and the message and
 * retitling No. onButtonNo closes the dialog.
 */
namespace com.quavanex.enovcollaborativeworkspace.enovcwsjdialogctrl
{
	using System;
	using com.quavanex.catjdialog;
	using com.quavanex.catjsystem;
	using com.quavanex.PPRNBbase.icon;
	using com.quavanex.PPRNBbase.uid;

	public partial class ENOVWorkspaceDeleteConfirm
	{
		private static CATTrace _trace;

		private static ENOVWorkspaceNotification _updateWsNotification;

		private bool debug;

		public CATFrame _Frame;

		public CATTable _TabWsToDelete;

		public CATButton _buttonNo;

		public CATButton _buttonYes;

		public CATLabel _msg;

		/// <summary>
		/// Created with capacity for all uids just before deletion and sent in the notification
		/// afterwards.
		/// </summary>
		private java.util.Vector _parentRefresh;

		public static ENOVWorkspaceNotification getWSNotification()
		{
			return _updateWsNotification;
		}

		public virtual void onCreate(CATDialog iSource, CATNotification iNotification, Object iData)
		{
			if (_trace.isActivated())
			{
				// debug is only switched on here, never off.
				debug = true;
			}
			CATSession session = iSource.getSession();
			PortalUID[] uids = (PortalUID[])session.getVolatileProperty("DeletedBoomarkObjects");
			_TabWsToDelete.setSelectionMode(0);
			_TabWsToDelete.setModel(new WSTableModel(this, uids));
		}

		/// <summary>
		/// Nothing happens when the model holds no array. An id starting with "Workspace" goes to
		/// deleteContainer, one starting with "Document" goes to deleteDocument, and anything else,
		/// such as "Reference…", goes to deleteBookmark. statuses[i] lines up with row i.
		/// </summary>
		public virtual void onButtonYes(CATDialog iDialog, CATNotification iNotification, Object iData)
		{
			WSTableModel model = (WSTableModel)_TabWsToDelete.getModel();
			PortalUID[] uids = model.getURI();
			if (uids != null)
			{
				int count = uids.Length;
				_parentRefresh = new java.util.Vector(count);
				String[] statuses = new String[count];
				for (int i = 0; i < count; i++)
				{
					if (uids[i].getID().StartsWith("Workspace"))
					{
						statuses[i] = this.deleteContainer(iDialog.getSession(), uids[i]);
					}
					else if (uids[i].getID().StartsWith("Document"))
					{
						statuses[i] = this.deleteDocument(iDialog.getSession(), uids[i]);
					}
					else
					{
						statuses[i] = this.deleteBookmark(iDialog.getSession(), uids[i]);
					}
				}
				CATHookup.getHookup(iDialog.getSession()).sendNotification(new ENOVWorkspaceNotification(_parentRefresh));
				model.setStatus(statuses);
				_buttonYes.setVisibility(false);
				CATMessageCatalog messageCatalog = iDialog.getSession().getMessageCatalog();
				// No becomes the Cancel button, so the user can close the result view.
				_buttonNo.setTitle(messageCatalog.@get("WorkspaceDeleteConfirm", "buttons.ButtonCancel.Title"));
				_msg.setVisibility(false);
				model.refreshContent();
			}
		}

		public virtual void onButtonNo(CATDialog iDialog, CATNotification iNotification, Object iData)
		{
			CATDocumentManager documentManager = CATDocumentManager.getDocumentManager(iDialog);
			documentManager.unstack();
		}

		public ENOVWorkspaceDeleteConfirm()
		{
			debug = false;
			_parentRefresh = null;
		}

		/// <summary>
		/// Table over the uid array with three columns: icon (0), nickname (1) and status (2, empty
		/// until setStatus is called).
		/// </summary>
		private class WSTableModel : CATTableModel
		{
			public PortalUID[] _uris;

			public bool _withStatus;

			public String[] _status;

			private ENOVWorkspaceDeleteConfirm _owner;

			public WSTableModel(ENOVWorkspaceDeleteConfirm enovWorkspaceDeleteConfirm, PortalUID[] iURIs)
			{
				_owner = enovWorkspaceDeleteConfirm;
				_withStatus = false;
				_status = null;
				_uris = iURIs;
			}

			public PortalUID[] getURI()
			{
				return _uris;
			}

			public override String getCell(int iRow, int iColumn)
			{
				switch (iColumn)
				{
				case 1:
				{
					java.util.Hashtable parameters = _uris[iRow].extractParameters();
					String nickname = null;
					// The nickname comes from the uid's parameters; with no parameters the cell is
					// empty.
					nickname = (parameters == null) ? "" : (String)parameters.@get("Nickname");
					return nickname;
				}
				case 2:
					if (_status != null)
					{
						return _status[iRow];
					}
					break;
				}
				return "";
			}

			public String getImage(String iKey, int iColumn)
			{
				// The key is the row index as a decimal string, e.g. "2" is row 2. Column 0 uses
				// an icon chosen by extension when one is present, otherwise a fixed icon for ids
				// starting with "Reference", otherwise none.
				int row = java.lang.Integer.parseInt(iKey);
				if (iColumn == 0)
				{
					if (_uris[row].getExtension() != null && _uris[row].getExtension().Length > 0)
					{
						return IconsServices.getIconName(CATSession.getCurrentSession(), _uris[row].getExtension());
					}
					if (_uris[row].getID().StartsWith("Reference"))
					{
						return "icons/small/I_PNRFavRef.gif";
					}
				}
				return "";
			}

			public override int getColumnCount()
			{
				return 3;
			}

			public void setStatus(String[] iStatus)
			{
				_status = iStatus;
			}

			public override int getRowCount()
			{
				// A null array gives an empty table.
				if (_uris != null)
				{
					return _uris.Length;
				}
				return 0;
			}

			public int getType(String iKey, int iColumn)
			{
				switch (iColumn)
				{
				case 0:
					return 1;
				}
				return 0;
			}

			/// <summary>
			/// Every column has a blank title.
			/// </summary>
			public override String getColumnTitle(int iColumn)
			{
				return "";
			}
		}
	}
}
