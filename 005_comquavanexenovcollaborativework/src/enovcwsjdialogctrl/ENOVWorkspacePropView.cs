/*
 * Shows a workspace's access list read-only, as a two-column table. onCreate decodes the workspace
 * id from the current document and fetches that workspace's properties. It then decodes the stored
 * ACL into the shared _acl and fills both the Model's entry list and the parallel long_name list.
 * The title and owner label come from the same properties. The Model reads _acl and long_name
 * through its back reference to the view, so refresh and initialize must both run after _acl
 * changes for the rows and the identity column to agree. onBack pops the page without saving
 * anything.
 */
namespace com.quavanex.enovcollaborativeworkspace.enovcwsjdialogctrl
{
	using System;
	using com.quavanex.catjdialog;
	using java.util;
	using com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces;
	using com.quavanex.enovfederationaccess.enovfedeutils;
	using com.quavanex.enovcollaborativeworkspace.enovcwsutils;
	using com.quavanex.catjsystem;
	/// <summary>
	/// This object is the main dialog agent. This Java(TM) class enables you to
	/// create a dialog agent. 
	/// <br>The implemented dialog agent class should inherit from
	/// <tt>CATUserDialog</tt> class.
	///<br>
	/// To run your application, choose <b>Execution > DialogStart</b> menu
	/// and enter the Current-Class-Name of your main object. After compiling
	/// you can run again this dialog agent choosing <b>Execution > Dialog</b>
	/// and opening the CATUserDialog.CATdlg file.
	/// You can also run your application by choosing <b>Execution > Run</b>
	/// and entering the Current-Documented-Object name: <tt>Program.ENOVWorkspacePropView</tt>
	/// </p>
	/// </summary>
	public partial class ENOVWorkspacePropView
	{
		private static CATTrace _trace = null;
		private static ENOVWorkspaceNotification _updateWsNotification;
		
		private bool debug;
		public com.quavanex.catjdialog.CATDialogFrame _DialogFrame;
		public com.quavanex.catjdialog.CATFrame _Frame;
		public com.quavanex.catjdialog.CATTable _table;
		public com.quavanex.catjdialog.CATLabel _OwnerLabel;
		public com.quavanex.catjdialog.CATDialog Dialog;
		
		public com.quavanex.catjdialog.CATButton _BackBtn;
		private CATACL _acl;
		
		java.util.Vector list_user = new java.util.Vector();
		
		/// <summary>
		/// Created in the constructor, whose Model constructor also gives the view a fresh empty
		/// ACL.
		/// </summary>
		private ENOVWorkspacePropView.Model _model;
		
		/// <summary>
		/// Display names parallel to the Model's entry list, where index i names the user of row i;
		/// Model.initialize fills it.
		/// </summary>
		private java.util.Vector long_name = new java.util.Vector();
		private String WSID;
		
		public static ENOVWorkspaceNotification getWSNotification()
		{
			return _updateWsNotification;
		}
		
		private String _CallingPage;
		
		
		
		public virtual void  onCreate(CATDialog iDialog, CATNotification iNotification, System.Object iData)
		{
			
			Dialog = iDialog;
			// debug only mirrors the trace flag and is passed to the blob decoder below.
			if (_trace.isActivated())debug = true;
			
			if (_Frame.getSession().getProperty("CallingPage") != null)
				_CallingPage = (String) _Frame.getSession().getProperty("CallingPage");
			
			com.quavanex.catjdialog.CATDocumentManager docMgr = com.quavanex.catjdialog.CATDocumentManager.getDocumentManager(_Frame);
			// The document holds the workspace id in binary form, so it is decoded to a string
			// before the properties lookup.
			WSID = com.ms.vjsharp.lang.StringImpl.createString(CATUtilities.decodeBinary(com.quavanex.catjdialog.CATDocumentManager.getDocument(iDialog)));
			com.quavanex.enovfederationaccess.enovfedeutils.ENOVMap WSProperties = LORDELORAccessFactory.getAccess().getAllFromWorkspace(WSID);
			
			// Bound before loading, so the table first sees the empty ACL the constructor made.
			_table.setModel(_model);
			try
			{
				if (_trace.isActivated()) _trace.println("Ds onLoad");
				ENOVBLOBUtil blobU = new ENOVBLOBUtil(debug);
				if (_trace.isActivated()) _trace.println("avant sc.getArgs");
				String aclFile = LORDELORAccessFactory.getAccess().getArgs(WSProperties, "Workspace_ACL");
				
				if (_trace.isActivated()) _trace.println("aclFile=" + aclFile);
				// Workspace_ACL holds an encoded, streamed ACL; it is decoded into a byte stream
				// and unstreamed into the existing _acl object.
				java.io.ByteArrayInputStream aclStream = blobU.Decode_in_FileInputStream1Time(aclFile);
				_acl.unstream(aclStream);
				aclStream.close();
				
				// refresh copies the ACL entries into the row list, and initialize resolves each
				// entry's user id to a display name; both walk the same _acl, so the lists share
				// one order.
				_model.refresh();
				_model.initialize();
				// list_user gets the identity column as shown; for example, three ACL entries give
				// three names.
				for (int i = 0; i < _model.getRowCount(); i++)
					list_user.addElement(_model.getCell(i, 0));
			}
			catch(java.io.IOException IOe)
			{
				// After a decode failure the table keeps the entries _acl already had, and the
				// title and owner label are still set below.
				_trace.printStackTrace(IOe);
			}
			_DialogFrame.setTitle(_DialogFrame.getNLS("Title", "") + LORDELORAccessFactory.getAccess().getArgs(WSProperties, "Workspace_Name"));
			String WSowner;
			WSowner = LORDELORAccessFactory.getAccess().getArgs(WSProperties, "Workspace_OwnerID");
			// The owner id is appended to the label's existing text.
			_OwnerLabel.setTitle(_OwnerLabel.getTitle() + WSowner);
			
			
		}
		
		// set method
		//---------------- 
		public virtual void  @set(CATACL iAcl)
		{
			// Model.set swaps _acl and refreshes the rows, and initialize then rebuilds the names
			// so both columns match again.
			_model.@set(iAcl);
			_model.initialize();
			
		}
		
		// onBack method
		//---------------- 
		public virtual void  onBack(CATDialog iDialog, CATNotification iNotification, System.Object iData)
		{
			com.quavanex.catjdialog.CATDocumentManager docM = com.quavanex.catjdialog.CATDocumentManager.getDocumentManager(iDialog);
			if (_trace.isActivated())
			{
				_trace.println("WSID : " + WSID);
			}
			docM.unstack();
		}
		
		public ENOVWorkspacePropView()
		{
			debug = false;
			Dialog = null;
			_acl = null;
			// Must come after the field setup above, because the Model constructor writes _acl and
			// calls refresh on it.
			_model = new ENOVWorkspacePropView.Model(this);
		}
		
		/// <summary>
		/// This inner class extended from the JDK CATJDialog Table Model Class.
		/// </summary>
		private class Model:com.quavanex.catjdialog.CATTableModel, com.quavanex.catjdialog.CATTableModelTypeExCollab
		{
			/// <summary>
			/// Snapshot of the ACL entries, one per row; column 1 shows each entry's security token
			/// name.
			/// </summary>
			private java.util.Vector _list;
			private ENOVWorkspacePropView f;
			
			public Model(ENOVWorkspacePropView g):base()
			{
				this.f = g;
				g.GetType();
				_list = new java.util.Vector();
				// An empty ACL lets refresh and getRowCount work before onCreate loads the real
				// one.
				g._acl = new CATACL();
				refresh();
			}
			
			public void  @set(CATACL iACL)
			{
				f._acl = iACL;
				refresh();
			}
			
			/// <summary>
			/// Reads _acl directly rather than _list, so its names line up with the rows only when
			/// refresh ran on the same ACL.
			/// </summary>
			public void  initialize()
			{
				f.long_name.removeAllElements();
				java.util.Enumeration entries = f._acl.getEntries();
				while (entries.hasMoreElements())
				{
					CATACL.Entry entry = (CATACL.Entry) entries.nextElement();
					System.String sid = entry._sid;
					System.String _lgname = f._Frame.getSession().getPO().getUserFromID(sid).getName();
					f.long_name.addElement(_lgname);
				}
			}
			
			public void  refresh()
			{
				_list.removeAllElements();
				java.util.Enumeration entries = f._acl.getEntries();
				while (entries.hasMoreElements())
				{
					_list.addElement(entries.nextElement());
				}
			}
			
			//
			// CATTableModelTypeExColab implementation
			//
			public override int getRowCount()
			{
				return _list.size();
			}
			
			public override int getColumnCount()
			{
				return 2;
			}
			
			public override System.String getColumnTitle(int iCol)
			{
				if (iCol == 0)
					return f._table.getNLS("Identity", "");
				else if (iCol == 1)
					return f._table.getNLS("Authorization", "");
				else
					return "";
			}
			
			public override System.String getCell(int iRow, int iCol)
			{
				if (iCol == 0)
				{
					// Identity shows the resolved name at the same index, not the raw id stored in
					// the entry.
					return "" + f.long_name.elementAt(iRow);
				}
				else if (iCol == 1)
					return ((CATACL.Entry) _list.elementAt(iRow))._st.getName();
				else
					return "";
			}
			
			
			/// <summary>
			/// Only cells in the identity column are live names.
			/// </summary>
			public override bool isALiveName(int iRow, int iColumn)
			{
				if (iColumn == 0)
					return true;
				else
					return false;
			}
			
			public override int getRenderType(int iRow, int iColumn)
			{
				return 0;
			}
		}
	}
}
