/*
 * Shows one workspace level as a two-column table: the first workspace_size rows are
 * sub-workspaces and the rows after them are documents, read from parallel Vectors at index row
 * minus workspace_size. Toolbar presses reach onToolbar, which matches the command text against
 * the NLS labels built in the constructor and calls the matching handler. Double-clicks open a
 * child workspace or a document window, and the contextual menu leads to property pages or
 * deletion. A hookup callback registered in the constructor takes an ENOVWorkspaceNotification,
 * derives WSID and mode from it, and rebuilds the table through initializeTable. Documents are
 * deleted at once, but workspaces go through a confirmation page that receives them in a volatile
 * session property.
 */
namespace com.quavanex.enovcollaborativeworkspace.enovcwsjdialogctrl
{
	using System;

	using java.util;
	using com.ms.vjsharp.lang;

	using com.quavanex.catjdialog;
	using com.quavanex.catjsystem;
	using com.quavanex.catjsystem.catjsyenv;
	using com.quavanex.catjsystem.catjsypo;
	using com.quavanex.enovfederationaccess.enovfedeutils;
	using com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces;
	using com.quavanex.enovcollaborativeworkspace.enovcwsutils;
	using com.quavanex.PPRNBbase.uid;
	using com.quavanex.PPRNBbase;
	using com.quavanex.PPRNBbase.utils;
	using com.quavanex.lcajnavmessage.utils;
	using com.quavanex.PPRNBregistry;
	using com.quavanex.PPRNBregistry.action.interfaces;
	using com.quavanex.PPRNBregistry.dialog;
	using com.quavanex.PPRNBregistry.dialog.interfaces;
	
	public partial class ENOVWorkspace: LORDELORWidgetDialog
	{
		//general
		private  static ENOVWorkspaceNotification _updateWsNameNotification;
		/// <summary>
		/// Every trace call is guarded by isActivated, and the constructor copies that state into
		/// debug.
		/// </summary>
		private static CATTrace _trace;
		public CATFrame _Frame;
		/// <summary>
		/// The table gets its toolbar and model in the constructor; onDelete reads its selected
		/// rows.
		/// </summary>
		public CATTable _Content;		
		public ENOVWorkspaceTreeModel _treeModel;		
		
		public CATMenuModel _menu;

		/// <summary>
		/// Set by setWIDFirst; when WIDSet is true, onBack stops climbing once WSID equals this
		/// value.
		/// </summary>
		private String WIDFirst;
		private String WSID;		//Workspace ID
		private String WName;		//Workspace Name
		/// <summary>
		/// onHookup sets it to "Home" or "NotHome". The constructor's empty string matches neither,
		/// so onAddDoc still checks rights and onBack falls through to home mode.
		/// </summary>
		private String mode;		//try to detect if we are in workspace home page or not
		private String _CallingPage;

		private String UID;

		/// <summary>
		/// Compared with UID in onDelete and onAddDoc, so the owner may act even when the ACL
		/// denies write access.
		/// </summary>
		String WOWNER;

		//Information
		private Vector document_id;
		/// <summary>
		/// document_id, document_path and document_name run in parallel: element k describes table
		/// row workspace_size + k.
		/// </summary>
		private Vector document_path;
		private Vector document_name;
		private Vector document_check;
		
		/// <summary>
		/// workspace_name, workspace_id and workspace_ownerid run in parallel: element k describes
		/// table row k.
		/// </summary>
		private Vector workspace_name;
		private Vector workspace_id;
		private Vector workspace_ownerid;
		/// <summary>
		/// Number of leading workspace rows. For example, with 3 workspaces, row 5 maps to document
		/// index 2.
		/// </summary>
		public int workspace_size;
		public int desactivateBack ;
				
		//security
		private CATACL _acl;
		private CATACL _aclWSChild;
		/// <summary>
		/// The parent dialog; its getNLS supplies the titles and texts of every message box.
		/// </summary>
		private CATDialog dSource;
		/// <summary>
		/// The user resolved from the login UID; it is passed to _acl.isAuthorized together with
		/// _writeAccess.
		/// </summary>
		private CATIUser sid;
		
		private ENOVMap WSProperties;
		/// <summary>
		/// onDelete overwrites this with the children of each selected workspace in turn.
		/// </summary>
		private ENOVContainer WsChildselected;
		
		/// <summary>
		/// Space-separated names of selected workspaces that still have children. onDelete resets
		/// it on each call, and a non-empty value blocks workspace deletion.
		/// </summary>
		private String ReliquatWS;
		
		/// <summary>
		/// True when setWIDFirst received a workspace ID rather than "Home"; it switches onBack to
		/// its bounded mode.
		/// </summary>
		public bool WIDSet;
		
		bool historyCheck;
		
		/// <summary>
		/// Tokens looked up by name in the constructor; onDelete and onAddDoc test _writeAccess.
		/// </summary>
		private CATSecurityToken _readAccess;
		private CATSecurityToken _writeAccess;

	  /// <summary>
	  /// These labels double as command keys: onToolbar compares the pressed command's text with
	  /// them, so two equal labels would route to the first branch that matches.
	  /// </summary>
	  public string _CreateWSToolbar;
	  public string _DelToolbar ;
	  public string _AddDocToolbar;
	  public string _AddDocLinkToolbar ;
	  public string _RefreshToolbar;
	  public string _ShowHideToolbar;
	  public string _HistoryToolbar;
	  public string _BackToolbar;
	  public string _HomeToolbar;
		/// <summary>
		/// The constructor fills all five arrays with the same six labels in the same order.
		/// </summary>
		public string[] _commands1 ;
		public string[] _commands2 ;
		public string[] _commands3 ;
		public string[] _commands4 ;
		public string[] _commands5 ;
		
		
		/// <summary>
		/// The array handed to CATSimpleMenuModel as the table toolbar.
		/// </summary>
		public string[] _commands ;

		/// <summary>
		/// TableModel.getContextualMenu returns this one instance for every cell; it is null until
		/// the constructor builds it.
		/// </summary>
		WSContextualMenu newmenumodel;
		
		PortalUID WSPortalUID;


		//debug
		bool debug = false;
		        
        public static ENOVWorkspaceNotification getWSNotification()
        {
            return _updateWsNameNotification;
        }
		
		/// <summary>
		/// Returns the same name passed as the third argument to the base constructor.
		/// </summary>
		public override String getCtrlName()
        {
            return ("Workspace");
        }
        /// <summary>
        /// Returns null instead of an empty array, so callers get no action descriptions.
        /// </summary>
        public override ActionDescription[] getSupportedActions()
        {
            return null;
        }
		
		/// <summary>
		/// Order matters: the labels are read first, the command arrays copy them, the toolbar and
		/// table model are built from those, and the contextual menu comes last. If the session's
		/// CallingPage property is "WorkspaceHome", the constructor switches straight to home mode.
		/// </summary>
		public ENOVWorkspace (CATDialog iParent, String iName)
		:base(iParent,iName,"Workspace")
		{
			_treeModel = null;
      mode ="";
      _CallingPage="";
	   	workspace_size = 0;
			desactivateBack = 0;
			_acl = null;
			_aclWSChild = null;
		 	sid = null;
		 	WSProperties=new ENOVMap();
		 	WsChildselected = new ENOVContainer();
		 	ReliquatWS ="";
		 	WIDSet = false;
		 	historyCheck = false;
			_readAccess = CATSecurityToken.get("Read Access");
			_writeAccess = CATSecurityToken.get("Write Access");
			newmenumodel = null;
			WSPortalUID = null;

		
		// NLS strings

	    _CreateWSToolbar =  _Frame.getNLS("Create", "Create");
	  	// These labels must be assigned before the _commands arrays below, which capture their
	  	// current values.
	  	_DelToolbar = _Frame.getNLS("Delete", "Delete");
	  	_AddDocToolbar = _Frame.getNLS("AddDoc", "AddDoc");
	  	_AddDocLinkToolbar = _Frame.getNLS("AddLink","AddLink");      
	  	_RefreshToolbar = _Frame.getNLS("Refresh", "Refresh");
	  	_ShowHideToolbar = _Frame.getNLS("ShowHide", "ShowHide");
	  	_BackToolbar = _Frame.getNLS("Back", "Back");
	  	_HomeToolbar = _Frame.getNLS("Home", "Home");
    	
      	 // Only _commands3 is passed to the toolbar below.
      	 _commands1 = new string[]{ _CreateWSToolbar , 	_DelToolbar,_AddDocLinkToolbar, 
		   _ShowHideToolbar, _BackToolbar, _HomeToolbar
		    };
      	 _commands2 = new string[]{ _CreateWSToolbar , _DelToolbar, 
		  _AddDocLinkToolbar, _ShowHideToolbar, _BackToolbar, _HomeToolbar
		    };
		 _commands3 = new string[]{ _CreateWSToolbar , _DelToolbar, 
		  _AddDocLinkToolbar, _ShowHideToolbar, _BackToolbar, _HomeToolbar
		   };
 	  	 _commands4 = new string[]{ _CreateWSToolbar , _DelToolbar, 
		  _AddDocLinkToolbar, _ShowHideToolbar, _BackToolbar, _HomeToolbar 
		     };	
		 _commands5 = new string[]{ _CreateWSToolbar , _DelToolbar, 
		  _AddDocLinkToolbar, _ShowHideToolbar, _BackToolbar, _HomeToolbar 
		       };	

								    
			dSource = iParent;
			// The handler is named by a string, so renaming onHookup also requires changing the
			// "onHookup" argument.
			CATHookup h = CATHookup.getHookup(iParent.getSession());
			h.addCallback(ENOVDocumentLinkCreate.getWSNotification(), this, "onHookup", null);
			
				//debug

		   			if (_trace.isActivated())
			debug = true;



			document_id 	= new Vector();
			document_path 	= new Vector();
			document_name 	= new Vector();
			document_check	= new Vector();
			workspace_name      = new Vector();
			workspace_id        = new Vector();
			workspace_ownerid   = new Vector();
		
			// The user ID as a string; every owner check compares workspace owner IDs against it.
			UID = "" + _Frame.getSession().getUserID();
   		if (_trace.isActivated())
			_trace.println("UID="+UID);
			_commands = _commands3;
			_menu = new CATSimpleMenuModel(iParent, _commands);

      		_model = new TableModel(this);
			_Content.setToolbar(_menu);
			_Content.setModel(_model);
			
			newmenumodel=new WSContextualMenu(this,_Content);

			// init values
			sid = iParent.getSession().getPO().getUserFromLogin(UID);
			_acl = new CATACL();
			
      // A missing CallingPage property becomes the empty string, so the Equals test below cannot
      // meet null.
      if(_Frame.getSession().getProperty("CallingPage")!=null)
        _CallingPage = (String)_Frame.getSession().getProperty("CallingPage"); 
      else 
        _CallingPage="";
      if (_trace.isActivated())
      _trace.println("_CallingPage="+_CallingPage);
      
      if(_CallingPage.Equals("WorkspaceHome"))
      {
		modeWorkspaceHome(iParent);
      }
	    
	 
		}

		/// <summary>
		/// "Home" clears WIDSet and shows home mode; any other value is taken as a workspace ID
		/// whose documents are listed. A null argument throws at Equals.
		/// </summary>
		public void setWIDFirst(String WIDFirst) {
			this.WIDFirst = WIDFirst;
			
			if(WIDFirst.Equals("Home")) {	
				WIDSet = false;
				modeWorkspaceHome(_Content);
			} else	{
				WIDSet = true;
				modeDocumentList(_Content, WIDFirst);
			}

	       if (_trace.isActivated())
	       _trace.println("on est passe dans le setWIDFirst"); 
		}
		public String getWIDFirst() {
			return WIDFirst;
		}

		public String getCurrentWSName() {
			return WName;
		}
		
		/// <summary>
		/// A null WSid is ignored. An empty ID or "ROOT" shows home mode; any other ID becomes the
		/// current WSID and the table is rebuilt for it.
		/// </summary>
		public void onHookup (CATDialog iDialog, CATNotification iNotification, Object iData) {
       if (_trace.isActivated())
			_trace.println("on est passe dans le onHookup de Workspace");
			if (_trace.isActivated())
			_trace.println("((ENOVWorkspaceNotification)iNotification).getWSid()="+((ENOVWorkspaceNotification)iNotification).getWSid());
		 
		if (((ENOVWorkspaceNotification)iNotification).getWSid() != null)  {

				String NewWSID = ((ENOVWorkspaceNotification)iNotification).getWSid();
				
				if (NewWSID == null || NewWSID.Equals("") || NewWSID.Equals("ROOT")) {
					modeWorkspaceHome(_Content);
				} else {
				// The raw ID is converted to a PortalUID and reduced by extractRealPUID; its
				// string form becomes WSID.
				PortalUID puid = PortalUIDTreeUtils.extractRealPUID(PortalUIDServices.convertToUID(NewWSID));
				
				String s = puid.ToString();
				
				WSID = s;		
				
				// mode is set to "Home" or "NotHome", and onAddDoc only tests for "Home".
				if (puid.getID().StartsWith("root")) 
				mode = "Home"; else mode = "NotHome";
				                                 		
       	initializeTable(_Content);

				}
			}
		  }
		   		
		
		public void onStart (CATDialog iDialog, CATNotification iNotification, Object iData) {
		}
		
		/// <summary>
		/// Commands are tested in a fixed order and the first match wins; a command matching no
		/// label does nothing.
		/// </summary>
		public void onToolbar (CATDialog iDialog, CATNotification iNotification, Object iData) {
		
      CATMenuNotification toolbarNotification=(CATMenuNotification)iNotification;    
      if (String.Equals(toolbarNotification.getCommand(),_CreateWSToolbar))
			onCreate	   (iDialog, iNotification, iData);	
	  else if (String.Equals(toolbarNotification.getCommand(),_DelToolbar))
			onDelete	   (iDialog, iNotification, iData);	
	  else if (String.Equals(toolbarNotification.getCommand(),_AddDocToolbar))
			onAddDoc	   (iDialog, iNotification, iData);	
	  else if (String.Equals(toolbarNotification.getCommand(),_AddDocLinkToolbar))
			onAddLink	   (iDialog, iNotification, iData);	
	  else if (String.Equals(toolbarNotification.getCommand(),_RefreshToolbar))
			onRefresh	   (iDialog, iNotification, iData);	
	  else if (String.Equals(toolbarNotification.getCommand(),_ShowHideToolbar))
			onShowHide	   (iDialog, iNotification, iData);	
	  else if (String.Equals(toolbarNotification.getCommand(),_BackToolbar))
			onBack		 (iDialog, iNotification, iData);	
	  else if (String.Equals(toolbarNotification.getCommand(),_HomeToolbar))
			onHome		 (iDialog, iNotification, iData);	
		}
		
		/// <summary>
		/// Document rows are deleted inside the loop as they are met, so they stay deleted even if
		/// the workspace checks after the loop block the rest. Workspace rows are only collected,
		/// then sent to confirmation when every one is owned by the user and has no children.
		/// </summary>
		public void onDelete (CATDialog iDialog, CATNotification iNotification, Object iData) {	
				
								if (_trace.isActivated())
				_trace.println("Dans le onDelete");
								  
	    int[] _selectedIndex = _Content.getAllRowSelected();
	    
	    CATDocumentManager manager = CATDocumentManager.getDocumentManager(iDialog);
	    // Nothing happens without a selection or when both the workspace and document lists are
	    // empty.
	    if(_selectedIndex!=null && (workspace_id.size()+document_id.size() > 0))
	    {
	              		   		ReliquatWS = "";
		   		
                		   		Vector list_workspace_name_to_delete = new Vector();
		   		Vector list_workspace_id_to_delete   = new Vector();
		   		Vector list_workspace_not_owner = new Vector();  
	    	
	    	
	    	
		for (int i =0; i< _selectedIndex.Length; i++){
		                          		    
		                     	    		  
		                                 	 if (_trace.isActivated())
	            _trace.println("_selectedIndex[i] : "+_selectedIndex[i]);	    
                
           		                                   if (_trace.isActivated())
	           _trace.println("workspace_id : " + workspace_id.size());		
	           
		 // Rows past the workspace count are documents. With two workspace rows, row 3 deletes
		 // document index 1.
		 if (_selectedIndex[i]+1 > workspace_id.size())
		 {
		 	
			   	 // Write access through the ACL, or being the owner, allows the deletion;
			   	 // otherwise a warning names the document.
			   	 if (_acl.isAuthorized(sid, _writeAccess) || WOWNER.Equals(UID) ){			   	 
			   	 	if (document_id!=null && document_id.size()>0)
			   	 	{
			   	 		LORDELORAccessFactory.getAccess().deleteDocument((String) document_id.elementAt(_selectedIndex[i]- workspace_size), WSID );
			   	 		// The notification carries an empty first element and the current WSID.
			   	 		Vector objwsParam = new Vector();
                		objwsParam.addElement("");
                		objwsParam.addElement(WSID);
                    	CATHookup.getHookup(iDialog.getSession()).sendNotification(new ENOVWorkspaceNotification(objwsParam));
			   	 	}
			   	 	
			   	 
			   	 }
			   	 else {
			   	 	manager.MessageBox(dSource.getNLS("TitleMessageBox", "Authorization warning"), dSource.getNLS("DeleteTitleMessageBox3", "You are not allowed to delete this document.") + " " + (String) document_name.elementAt(_selectedIndex[i]- workspace_size), 0);	
			   		 
			   	 }			   	 
		 }					    	  
		 else          		    	   
		   if (_selectedIndex[i]+1 <= workspace_id.size())	
		   {		   
		   		
		   		String lWorkspaceIDselected = (String) workspace_id.elementAt(_selectedIndex[i]);		   		
		   		list_workspace_name_to_delete.addElement((String) workspace_name.elementAt(_selectedIndex[i]));		   		
		   		list_workspace_id_to_delete.addElement((String) workspace_id.elementAt(_selectedIndex[i]));
		   
		   		String wsownerid = (String) workspace_ownerid.elementAt(_selectedIndex[i]);
		   		
		   		// A workspace owned by someone else is listed for the warning but stays in the
		   		// delete lists; that warning then stops the whole batch.
		   		if (!wsownerid.Equals(UID))		   			
		   			list_workspace_not_owner.addElement((String) workspace_name.elementAt(_selectedIndex[i]));	   		   		
		   			
	  		    		      	// Each selected workspace is queried for its children; a non-empty
	  		    		      	// result adds its name to ReliquatWS.
	  		    		      	WsChildselected = LORDELORAccessFactory.getAccess().getAllWSChild(lWorkspaceIDselected);
	  		    		    if (WsChildselected!=null && WsChildselected.size() != 0) 
					    	   ReliquatWS = ReliquatWS+" "+(String) workspace_name.elementAt(_selectedIndex[i]);
		            
		   }

	} //fin du for
	
	// The ownership warning takes precedence: if any selected workspace is not owned, the children
	// check and confirmation are skipped.
	if (!list_workspace_not_owner.isEmpty())
    				          		                                  	
  	{		   
  		String snamewsMessageBox="";
		// Names are joined with "\n " so each one appears on its own line in the message.
		for (int idx = 0; idx < list_workspace_not_owner.size(); idx ++) {
  			snamewsMessageBox = snamewsMessageBox + (String) list_workspace_not_owner.elementAt(idx)+"\n ";
  		}
  		
  		manager.MessageBox(dSource.getNLS("TitleMessageBox", "Authorization warning"), dSource.getNLS("DeleteTitleMessageBox2", "You are not allowed to delete this workspace :") + " " + snamewsMessageBox,1);		   		
		
		} else if (ReliquatWS.Equals("")){
			
			    if (list_workspace_name_to_delete.size() != 0) { 
			    
		// The delete confirmation dialog receives the workspaces, named by their Nickname, through
		// a volatile session property, while only WSID is passed as the stacked parameter.
		PortalUID[] deletedObjects = new PortalUID[list_workspace_id_to_delete.size()];
		// Both lists were filled in the same order, so index k pairs each ID with its name, which
		// is stored as the "Nickname" parameter.
		for (int k = 0; k < deletedObjects.Length; k++) {
			deletedObjects[k] = PortalUIDServices.convertToUID((String) list_workspace_id_to_delete.elementAt(k));
			deletedObjects[k].addParameter("Nickname", (String) list_workspace_name_to_delete.elementAt(k));
		}
		_Frame.getSession().setVolatileProperty("DeletedBoomarkObjects", deletedObjects);
		// WSID is turned into bytes and encoded with encodeBinary to form the stack parameter;
		// onAddDoc, onShowHide and onCellMenu follow the same pattern.
		manager.stack("WorkspaceDeleteConfirm", CATUtilities.encodeBinary(StringImpl.getBytes(WSID)));
		    } else initializeTable(iDialog);

			} else {
				// The table is rebuilt before the warning, so any documents deleted in the loop
				// disappear from it.
				initializeTable(iDialog);
				
				manager.MessageBox(dSource.getNLS("DeleteTitleMessageBox", "Some of your workspaces are not empty."), dSource.getNLS("DeleteDetailMessageBox", "Please empty the following workspaces before delete them : ") + " " + ReliquatWS ,1);
			}

			}
		}
		
		/// <summary>
		/// In "Home" mode the page is stacked without a rights check; in any other mode, including
		/// the initial empty one, write access or ownership is required.
		/// </summary>
		public void onAddDoc (CATDialog iDialog, CATNotification iNotification, Object iData) {
		
		CATDocumentManager manager = CATDocumentManager.getDocumentManager(iDialog);

	if (_trace.isActivated())
		_trace.println("WOWNER="+WOWNER+"|");
	if (_trace.isActivated())
		_trace.println("UID="+UID+"|");
			
			if (!mode.Equals("Home")) {
					if (_acl.isAuthorized(sid, _writeAccess) || WOWNER.Equals(UID)) {
						if (_trace.isActivated())
						_trace.println("YOU ARE AUTHORIZED TO ADD DOCUMENT") ;
						manager.stack("DocumentCreate", CATUtilities.encodeBinary(StringImpl.getBytes(WSID)));
					} else {
						if (_trace.isActivated())
						_trace.println("YOU ARE NOT AUTHORIZED TO ADD DOCUMENT") ;
						manager.MessageBox(dSource.getNLS("TitleMessageBox", "Authorization warning"), dSource.getNLS("DetailMessageBox", "You have not the right to add a document in this Workspace."), 0);
					}
			} else
			manager.stack("DocumentCreate", CATUtilities.encodeBinary(StringImpl.getBytes(WSID)));
			
		}
		
		/// <summary>
		/// Rebuilds the rows for the current WSID.
		/// </summary>
		public void onRefresh (CATDialog iDialog, CATNotification iNotification, Object iData) {
			initializeTable(iDialog);
		}
		
		/// <summary>
		/// Stacks the workspace chooser page with the current WSID.
		/// </summary>
		public void onShowHide (CATDialog iDialog, CATNotification iNotification, Object iData) {
		if (_trace.isActivated())
		_trace.println("click sur hide/show "); 
		
		CATDocumentManager manager = CATDocumentManager.getDocumentManager(iDialog);
		manager.stack("WorkspaceChoose", CATUtilities.encodeBinary(StringImpl.getBytes(WSID)));

		}

		public void onHistory (CATDialog iDialog, CATNotification iNotification, Object iData) {
		}

		/// <summary>
		/// With WIDSet true, Back climbs only as far as WIDFirst. For example, from C whose father
		/// is B, with WIDFirst A, it lists B, then A, and further presses do nothing. Otherwise it
		/// moves to the father only in "NotHome" mode away from WIDFirst, and goes home in every
		/// other case.
		/// </summary>
		public void onBack (CATDialog iDialog, CATNotification iNotification, Object iData) {
			
			String userid = "" + _Frame.getSession().getUserID();
			if (!WIDSet) {
			
			if ( (mode.Equals("NotHome")) && (!WSID.Equals(WIDFirst))) {
				String WSFatherID = "" + LORDELORAccessFactory.getAccess().getWS_FatherFromWS_Child(WSID, userid);
				modeDocumentList(iDialog, WSFatherID);
			} else {
				modeWorkspaceHome(iDialog);
			}
			} else {
				if (WSID.Equals(WIDFirst)) return;
				//Ask database the father of this workspace
				String WSFatherID = "" + LORDELORAccessFactory.getAccess().getWS_FatherFromWS_Child(WSID, userid);
				modeDocumentList(iDialog, WSFatherID);
			}
		}
		
		
		/// <summary>
		/// Sends a notification holding a single empty element, then switches the table to home
		/// mode.
		/// </summary>
		public void onHome (CATDialog iDialog, CATNotification iNotification, Object iData) {

      Vector objwsParam = new Vector();
      objwsParam.addElement("");
      CATHookup.getHookup(iDialog.getSession()).sendNotification(new ENOVWorkspaceNotification(objwsParam));
			
			modeWorkspaceHome(iDialog);	
		}

		/// <summary>
		/// A workspace row opens that workspace's document list. A document row opens a URL window
		/// of 800 by 600.
		/// </summary>
		public void onDoubleClickCell(CATDialog iDialog, CATNotification iNotification, Object iData) {
					
			int row = ((CATCellActionNotification)iNotification).getSelection()._row;
			
			if (row+1 <= workspace_size) {
			modeDocumentList(iDialog, "" + workspace_id.elementAt(row));
			} else
			if (row-workspace_size >= 0) {
				String s = "";
				String spath = (String) document_path.elementAt(row-workspace_size);
				
				if (spath.StartsWith("http:") || spath.StartsWith("driver")  || spath.StartsWith("https://")||spath.StartsWith("\\\\")) {
					s = (String) document_path.elementAt(row-workspace_size);
					CATSessionManager.getSessionManager(_Frame.getSession()).newURLWindow("DOCUMENTS", s, new CATSize(800,600));
				}else{
				      PortalUID lPUIDPath = PortalUIDServices.convertToUID((String) document_id.elementAt(row-workspace_size));

        			// Other paths open only when the ID has the "Workspace" adapter and an ID
        			// starting with "Document"; any other row does nothing.
        			if (lPUIDPath != null && lPUIDPath.getAdapter() != null && lPUIDPath.getAdapter().Equals("Workspace")) {
          			if (lPUIDPath.getID().StartsWith("Document")) {
          				CATEnvironment env = _Frame.getSession().getEnv();	
					if (env != null)
						s = ""+_Frame.getSession().getProperty("HTTP.Server")+env.getValue("CATServletRootURI", "/");
					else
						s = "";
					s = s+"FFDocAccess?DOCID=";
					s = s+EncodeDecodeString.encode((String) document_id.elementAt(row-workspace_size));

					CATSessionManager.getSessionManager(_Frame.getSession()).newURLWindow("DOCUMENTS", s, new CATSize(800,600));
				}

				}
				
				
				}
		
		}
		}

		/// <summary>
		/// iDialog must be the CATTable itself, because its selected rows are read from it. Each
		/// selected workspace row handles "Edit" on its own, while Delete runs onDelete once for
		/// the whole selection.
		/// </summary>
		public void onCellMenu(CATDialog iDialog, CATNotification iNotification, Object iData) {
					
		     CATDocumentManager manager = CATDocumentManager.getDocumentManager(iDialog);
	
				CATMenuNotification menuNotification=(CATMenuNotification)iNotification;

				int[] i = ((CATTable) iDialog).getSelectedRow();
				
				for (int k = 0; k < i.Length; k++) {
					if(i[k]+1 <= workspace_size)
					{
						if (String.Equals(menuNotification.getCommand(),"Edit")) {	
						if (_trace.isActivated())
						_trace.println("Contextual Menu Properties ok") ;
			      		String param = ""+workspace_id.elementAt(i[k]);
			      		if (_trace.isActivated())
			      		_trace.println("param: "+param) ;
			      		if (_trace.isActivated())
			      		_trace.println("row = "+i[k]) ;
						if (_trace.isActivated())
			      		_trace.println("Owner/User : "+(String)workspace_ownerid.elementAt(i[k])+" / "+UID) ;
			      		// The owner gets the editable WorkspaceProperties page; anyone else gets
			      		// WorkspacePropView.
			      		if (String.Equals((String)workspace_ownerid.elementAt(i[k]),UID))
			      			manager.stack("WorkspaceProperties", CATUtilities.encodeBinary(StringImpl.getBytes(param)));	
			      		else
			      			manager.stack("WorkspacePropView", CATUtilities.encodeBinary(StringImpl.getBytes(param)));			      			
			      			
						
				}
				
			}
		}
		
		// Uses the same NLS key as the item WSContextualMenu offers, so the label it shows matches
		// here.
		if (String.Equals(menuNotification.getCommand(),_Frame.getNLS("Delete", "Delete"))) {

if (_trace.isActivated())
_trace.println("NumberRowSelected="+_Content.getAllRowSelected()) ;
		 	
					onDelete(iDialog, iNotification, iData);
					
				}				

		}

		/// <summary>
		/// Maps every row onto the workspace's parallel Vectors: rows below workspace_size are
		/// workspaces and the rest are documents at index row minus workspace_size.
		/// </summary>
		private class TableModel : CATTableModel, CATTableModelTypeEx, CATTableModelTypeExCollab, CATTableModelCtxMenuEx
		{
			private ENOVWorkspace _workspace;

			public TableModel(ENOVWorkspace workspace)
			{
				_workspace = workspace;
			}

			/// <summary>
			/// Column 0 shows the name with a leading space; column 1 shows the owner only on
			/// workspace rows. For example, with 2 workspaces, row 3 column 0 is document_name[1]
			/// and row 3 column 1 is "".
			/// </summary>
			public override String getCell(int iRow, int iColumn) {
				if (iColumn == 0) {
					if (iRow+1 > _workspace.workspace_size)
						return " " + (String) _workspace.document_name.elementAt(iRow - _workspace.workspace_size);
					return " " + (String) _workspace.workspace_name.elementAt(iRow);
				}
				if (iColumn == 1 && iRow+1 <= _workspace.workspace_size)
					return " " + (String) _workspace.workspace_ownerid.elementAt(iRow);
				return "";
			}

			public override int getColumnCount() {
				return 2;
			}

			public override int getRowCount() {
				// The total is correct only when workspace_size agrees with the length of the
				// workspace Vectors.
				return _workspace.document_name.size() + _workspace.workspace_size;
			}

			public override int getType(int iRow, int iColumn) {
				if (iColumn == 0)
					return 1;
				return 0;
			}

			/// <summary>
			/// The row is offset by workspace_size, so only document rows have a link.
			/// </summary>
			public override String getLink(int iRow, int iColumn) {
				if (iRow < _workspace.workspace_size)
					return "";
				String spath = (String) _workspace.document_path.elementAt(iRow - _workspace.workspace_size);
				if (spath.StartsWith("http:") || spath.StartsWith("driver") || spath.StartsWith("https://") || spath.StartsWith("\\\\"))
					return (String) _workspace.document_path.elementAt(iRow - _workspace.workspace_size);

				// Unlike onDoubleClickCell, any ID with the "Workspace" adapter gets a link here,
				// with no check that the ID starts with "Document".
				PortalUID lPUIDPath = PortalUIDServices.convertToUID((String) _workspace.document_id.elementAt(iRow - _workspace.workspace_size));
				if (lPUIDPath != null && lPUIDPath.getAdapter() != null) {
					if (lPUIDPath.getAdapter().Equals("Workspace")) {
						CATEnvironment env = _workspace._Frame.getSession().getEnv();
						String s = "";
						if (env != null)
							s = ""+_workspace._Frame.getSession().getProperty("HTTP.Server")+env.getValue("CATServletRootURI", "/");
						s = s+"FFDocAccess?DOCID=";
						s = s+EncodeDecodeString.encode((String) _workspace.document_id.elementAt(iRow - _workspace.workspace_size));
						return s;
					}
					return "";
				}
				return "";
			}

			/// <summary>
			/// Check state is always false, and setCheck discards changes.
			/// </summary>
			public override bool getCheck(int iRow, int iColumn) {
				return false;
			}

			/// <summary>
			/// Column 1 always shows the check image, even on document rows whose text is empty.
			/// </summary>
			public override String getImage(int iRow, int iColumn) {
				if (iColumn == 1)
					return "Check.gif";
				if (iColumn == 0) {
					if (iRow+1 <= _workspace.workspace_size)
						return "WSFolder.gif";
					return "WSFile.gif";
				}
				return "";
			}

			public override void setCheck(int iRow, int iColumn, bool iVal) {
			}

			public override CATMenuModel getContextualMenu(int iRow, int iCol) {
				return _workspace.newmenumodel;
			}

			/// <summary>
			/// Only the owner cell of a workspace row is a live name.
			/// </summary>
			public override bool isALiveName(int iRow, int iColumn) {
				return iColumn == 1 && iRow+1 <= _workspace.workspace_size;
			}

			public override int getRenderType(int iRow, int iColumn) {
				return 1;
			}
		}

		/// <summary>
		/// Offers one item, the localized Delete label, with its own icon; its label is the item
		/// text unchanged.
		/// </summary>
		public class WSContextualMenu : CATMenuModel
		{
			private Vector items;
			private ENOVWorkspace _workspace;

			public WSContextualMenu(ENOVWorkspace workspace, CATDialog father)
			{
				_workspace = workspace;
				items = new Vector();
			}

			public virtual Enumeration getItems(String iItem, Object iContext) {
				// The list is cleared on each call so that reopening the menu does not add the
				// Delete entry again.
				items.removeAllElements();
				items.addElement(_workspace._Frame.getNLS("Delete", "Delete"));
				return items.elements();
			}

			public virtual bool isSubMenu(String iItem, Object iContext) {
				return false;
			}

			public virtual bool isCheckBox(String iItem, Object iContext) {
				return false;
			}

			public virtual bool isChecked(String iItem, Object iContext) {
				return false;
			}

			public virtual String getItemIcon(String iItem, Object iContext) {
				if (String.Equals(iItem, _workspace._Frame.getNLS("Delete", "Delete")))
					return "delete.gif";
				return null;
			}

			public virtual String getItemLabel(String iItem, Object iContext) {
				return iItem;
			}

			/// <summary>
			/// Does nothing when a menu command arrives here.
			/// </summary>
			public virtual void OnMenuCommand(CATDialog iSource, CATNotification iNotification, Object iData) {
			}
		}
   	}
}
