namespace com.quavanex.enovcollaborativeworkspace.enovcwsjdialogctrl
{
	using System;
	using com.quavanex.catjdialog;
	using com.quavanex.PPRNBJdialog;
	using com.quavanex.PPRNBbase.uid;
	using com.quavanex.enovfederationaccess.enovfedeutils;
	using com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces;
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
	/// and entering the Current-Documented-Object name: <tt>Program.ENOVWorkspaceSimpleIntegration</tt>
	/// </p>
	/// </summary>
	
	
	
	public partial class ENOVWorkspaceSimpleIntegration:CATUserDialog
	{
		
		private static CATTrace _trace = null;
		// declare the dialog components
		
		// Components
		public ENOVWorkspace _Workspace;
		public com.quavanex.catjdialog.CATWebPartFrame _WebPartFrame1;
		private String _CallingPage = "";
		private String WIDfirst;
		public com.quavanex.catjdialog.CATFrame _Frame1;
		
		public ENOVWorkspaceSimpleIntegration(CATDialog iParent, String iName):base(iParent, iName, "ENOVWorkspaceSimpleIntegration")
		{
		}
		
		private bool historyCheck = false;
		public String _result = "";
		
		//-------------------------------------------------- 
		// CATUserDialog constructor.
		//-------------------------------------------------- 
		public ENOVWorkspaceSimpleIntegration():base()
		{
			if (_trace.isActivated()) _trace.println("2");
		}
		
		public void  onWorkspaceModified(CATDialog iDialog, CATNotification iNotification, System.Object iData)
		{
			if (_trace.isActivated()) _trace.println("3");
		}
		
		// onCreate method
		//---------------- 
		public override void  onCreate(CATDialog iDialog, CATNotification iNotification, System.Object iData)
		{
			if (_trace.isActivated()) _trace.println("4");
			//--------------Initialization-------------
			var licencesArray = new System.String[]{"W3N.prd", "LCN.prd"};
			int[] licencesValues = new int[]{1, 1};
			CATJDialogServices.checkLicenses(iDialog, licencesArray, licencesValues);
			
			// Always starts on the home workspace. Later titles come only from hookup
			// notifications.
			_WebPartFrame1.setTitle(_WebPartFrame1.getNLS("TitleHomeWS", ""));
			_Workspace.setWIDFirst("Home");
			
			
			CATHookup hookup = CATHookup.getHookup(iDialog.getSession());
			hookup.addCallback(ENOVWorkspace.getWSNotification(), this, "onHookup", null);
		}
		
		
		/// <summary>
		/// Same rule as the home page: an empty name in the notification restores the home title.
		/// </summary>
		public void  onHookup(CATDialog iDialog, CATNotification iNotification, System.Object iData)
		{
			_result = ((ENOVWorkspaceNotification) iNotification).getWSName();
			
			
			if (_trace.isActivated()) _trace.println("on est passe dans le onHookup de ENOVWorkspaceSimpleIntegration");
			if (!_result.Equals(""))
			{
				if (_trace.isActivated()) _trace.println("_result=" + _result);
				_WebPartFrame1.setTitle(_WebPartFrame1.getNLS("Title", "") + _result);
			}
			else
			{
				if (_trace.isActivated()) _trace.println("_result=null");
				_WebPartFrame1.setTitle(_WebPartFrame1.getNLS("TitleHomeWS", ""));
			}
		}
	}
}
