namespace com.quavanex.enovcollaborativeworkspace.enovcwsjdialogctrl
{
	using System;
	using com.quavanex.catjdialog;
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
	/// and entering the Current-Documented-Object name: <tt>Program.ENOVWorkspaceHome</tt>
	/// </p>
	/// </summary>
	
	using com.quavanex.catjsystem;
	
	
	/// <summary>
	/// Home page dialog. Its title shows the current workspace name and is updated whenever a
	/// workspace notification arrives through the session hookup.
	/// </summary>
	public partial class ENOVWorkspaceHome : CATUserDialog
	{
		public com.quavanex.catjdialog.CATWebPartFrame _WebPartFrame1;
		public ENOVWorkspace _Workspace;
		public com.quavanex.catjdialog.CATDialogFrame _DialogFrame1;
		public com.quavanex.catjdialog.CATFrame _Frame1;
		public com.quavanex.catjdialog.CATButton _Button1;
		private string _CallingPage = "";
		
		public ENOVWorkspaceHome(CATDialog iParent, string iName):base(iParent, iName, "ENOVWorkspaceHome")
		{
		}
		public ENOVWorkspaceHome():base()
		{
		}
		public void  onWorkspaceModified(CATDialog iDialog, CATNotification iNotification, System.Object iData)
		{
		}
		
		
		private String WIDfirst;
		public String _result = "";
		private static CATTrace _trace;
		
		public string getWSName()
		{
			return _result;
		}
		
		public override void  setTitle(System.String Title)
		{
			_DialogFrame1.setTitle(_DialogFrame1.getNLS("Title", "") + Title);
		}
		// onCreate method
		//---------------- 
		public override void  onCreate(CATDialog iDialog, CATNotification iNotification, System.Object iData)
		{
			// Both license arrays are matched by position, so each name needs a value at the same
			// index.
			var licencesArray = new System.String[]{"W3N.prd", "LCN.prd"};
			int[] licencesValues = new int[]{1, 1};
			CATJDialogServices.checkLicenses(iDialog, licencesArray, licencesValues);
			
			// A "CallingPage" session property means the page was opened from another page, so the
			// back button is shown and the target is remembered.
			if (_Frame1.getSession().getProperty("CallingPage") != null)
			{
				_Button1.setVisibility(true);
				_CallingPage = (String) _Frame1.getSession().getProperty("CallingPage");
			}
			else
			{
				_CallingPage = "WorkspaceHome";
				_Button1.setVisibility(false);
			}
			
			// The callback is registered per session, so only workspace notifications sent on the
			// same session reach onHookup.
			CATHookup hookup = CATHookup.getHookup(iDialog.getSession());
			hookup.addCallback(ENOVWorkspace.getWSNotification(), this, "onHookup", null);
			
			_WebPartFrame1.setTitle(_DialogFrame1.getNLS("WebPartTitle", ""));
			
			// With no document attached, WIDFirst stays empty and the page falls back to the
			// "Home" workspace and its own title.
			String WIDFirst = "";
			if (com.quavanex.catjdialog.CATDocumentManager.getDocument(iDialog) != null)
				WIDFirst = com.ms.vjsharp.lang.StringImpl.createString(CATUtilities.decodeBinary(com.quavanex.catjdialog.CATDocumentManager.getDocument(iDialog)));
			if (_trace.isActivated()) _trace.println("WIDFirst :" + WIDFirst + "|");
			if (_trace.isActivated()) _trace.println("_Workspace.getCurrentWSName=" + _Workspace.getCurrentWSName());
			if (!WIDFirst.Equals(""))
			{
				_Workspace.setWIDFirst(WIDFirst);
				if (_trace.isActivated()) _trace.println("_Workspace.getCurrentWSName()=" + _Workspace.getCurrentWSName());
				_DialogFrame1.setTitle(_DialogFrame1.getNLS("Title", "") + _Workspace.getCurrentWSName());
			}
			else
			{
				_Workspace.setWIDFirst("Home");
				_DialogFrame1.setTitle(_DialogFrame1.getNLS("TitleHomeWS", ""));
			}
		}
		
		/// <summary>
		/// Called by the hookup. An empty workspace name in the notification selects the home title
		/// instead of "Title" plus the name.
		/// </summary>
		public void  onHookup(CATDialog iDialog, CATNotification iNotification, System.Object iData)
		{
			_result = ((ENOVWorkspaceNotification) iNotification).getWSName();
			
			
			if (_trace.isActivated()) _trace.println("Dans le hookup de WorkspaceHome");
			if (!_result.Equals(""))
			{
				if (_trace.isActivated()) _trace.println("_result=" + _result);
				_DialogFrame1.setTitle(_DialogFrame1.getNLS("Title", "") + _result);
			}
			else
			{
				if (_trace.isActivated()) _trace.println("_result=null");
				_DialogFrame1.setTitle(_DialogFrame1.getNLS("TitleHomeWS", ""));
			}
		}
		
		
		
		public void  onBacktoApp(CATDialog iDialog, CATNotification iNotification, System.Object iData)
		{
			com.quavanex.catjdialog.CATDocumentManager docM = com.quavanex.catjdialog.CATDocumentManager.getDocumentManager(iDialog);
			
			// A calling page of the form "page-arg" is split at the first dash, for example
			// "Tree-42" activates "Tree" with "42". Without a dash the argument is empty.
			if (_CallingPage.IndexOf("-") > - 1)
				docM.activate(_CallingPage.Substring(0, (_CallingPage.IndexOf("-")) - (0)), _CallingPage.Substring(_CallingPage.IndexOf("-") + 1));
			else
				docM.activate(_CallingPage, "");
		}
	}
}
