using System;
using java.util;

using com.quavanex.PPRNBbase;
using com.quavanex.PPRNBbase.uid;

using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsypo;
using com.quavanex.catjwsinfra;
using com.quavanex.enovfederationaccess.enovfedeutils;
using com.quavanex.catjdialog;

namespace com.quavanex.enovcollaborativeworkspace.enovcwsjdialogctrl
{
	/**
	* @CEP Dialog
	*/
	public partial class ENOVWorkspaceChoose : CATUserDialog
	{
		/// <summary>
		/// Shared trace for every instance of this dialog.
		/// </summary>
		static private CATTrace				_trace = CATTrace.getNewTrace(CATTrace.Level._6, "ENOVWorkspaceChoose");

		public  CATTable       _Workspaces;
		public  CATFrame				 _Frame;
		public  CATLabel				 _WarningLabel;
		public  CATLabel				 _WarningImg;
		public CATComboBox  _Combo1;
		public CATComboBox  _Combo2;
		public CATTextField _NameWSValue;
		public CATTextField  _OwnerWSValue;
		private CATDialog			 dSource;
		/// <summary>
		/// WSName, WSOwnerID, WSCreationDate and state are parallel lists indexed by table row;
		/// they must stay the same length, since the row count comes from WSName alone.
		/// </summary>
		private Vector       WSName = new Vector();
		private Vector       WSID = new Vector();
		private CATACL       _aclWSRoot = null;
		private Vector       WSOwnerID = new Vector();
		private Vector       WSCreationDate = new Vector();
		private Vector       state = new Vector();
		private String       UID;
		private Vector       SelectedWS = new Vector();
		private ENOVContainer WsChildselected = new ENOVContainer();
		private CATIUser        sid = null;
		private String 		  TextOwnerID = "";
		private String        TextNameWSID = "";
		private CATSecurityToken _readAccess  = CATSecurityToken.get("Read Access");
		private CATSecurityToken _writeAccess = CATSecurityToken.get("Write Access");

		public ENOVWorkspaceChoose(CATDialog iParent, String iName) : base(iParent, iName, "ENOVWorkspaceChoose")
		{
		}

		public ENOVWorkspaceChoose()
		{
		}

		public void setObjectVisibility()
		{
		
		}

		/// <summary>
		/// Static, so every dialog instance and caller share one notification object.
		/// </summary>
		private static ENOVWorkspaceNotification _updateWsNotification = new ENOVWorkspaceNotification();

		public static ENOVWorkspaceNotification getWSNotification()
		{
			return _updateWsNotification;
		}

		/// <summary>
		/// Menu for Cell (Workspace/Public)
		/// </summary>
		/// <param name="iDialog">dialog</param>
		/// <param name="iNotification">menu event</param>
 		/// <param name="iData">not used</param>
		public void onCellMenu(CATDialog iDialog, CATNotification iNotification, object iData)
		{
			CATDocumentManager manager = CATDocumentManager.getDocumentManager(iDialog);
			CATMenuNotification data = (CATMenuNotification)iNotification;
			// With a multi-row selection, Properties opens the last selected row; with an empty
			// selection it does nothing.
			int[] iRow = ((CATTable)iDialog).getSelectedRow();
			if (data.getCommand().Equals("AddHide"))
				onAddLink(iDialog, iNotification, iData);
			else if (data.getCommand().Equals("Properties") && iRow != null && iRow.Length > 0)
			{
				String uid = ""+WSID.elementAt(iRow[(iRow.Length - 1)]);
				// The workspace ID is passed to the properties page as binary-encoded bytes of its
				// string form.
				manager.stack("WorkspacePropView", CATUtilities.encodeBinary(com.ms.vjsharp.lang.StringImpl.getBytes(uid)));
			}
		}


		/// <summary>
		/// Initialization of the Dialog
		/// </summary>
 		/// <param name="iSource">Dialog</param>
		/// <param name="iNotification">Event</param>
 		/// <param name="iData">Work Context</param>
		public void onDocumentChanged(CATDialog iSource, CATNotification iNotification, object iData)
		{
			dSource = iSource;
			// Both combos list the same match modes in the same order, so an index means the same
			// mode in either one.
			_Combo1.addItem(iSource.getNLS("Element1", "equals to:"));
			_Combo1.addItem(iSource.getNLS("Element2", "beginning with:"));
			_Combo1.addItem(iSource.getNLS("Element3", "ending with:"));
			_Combo1.addItem(iSource.getNLS("Element4", "containing:"));
			_Combo2.addItem(iSource.getNLS("Element1", "equals to:"));
			_Combo2.addItem(iSource.getNLS("Element2", "beginning with:"));
			_Combo2.addItem(iSource.getNLS("Element3", "ending with:"));
			_Combo2.addItem(iSource.getNLS("Element4", "containing:"));
			_WarningLabel.setTitle("");
			// The warning text sits on the image label; the text label starts empty.
			_WarningImg.setTitle(dSource.getNLS("WarningImg", "Try to be precise in your request to have quick result"));
			_WarningImg.setImage("I_Msg_Warning.gif");

			// Runs after the combos are filled, so the table is built last on each document
			// change.
			initializeTable(iSource);
		}	

		/// <summary>
		/// Home Button. Go to the main page.
		/// </summary>
 		/// <param name="iDialog">Dialog</param>
		/// <param name="iNotification">Event</param>
 		/// <param name="iData">Work Context</param>
		public void onHome(CATDialog iDialog, CATNotification iNotification, object iData)
		{
			CATDocumentManager manager = CATDocumentManager.getDocumentManager(iDialog);
			manager.unstack();
		}
		
		/// <summary>
		/// Initialization of the Table, via a class inherited from CATTableModel class
		/// </summary>
 		/// <param name="iDialog">Dialog</param>
		public void initializeTable(CATDialog iDialog)
		{
			// The login is looked up from the session user ID, so sid is null-safe only as far as
			// getUserFromLogin is.
			UID = "" + _Frame.getSession().getUserID();
			sid = _Frame.getSession().getPO().getUserFromLogin(UID);
			// Clears the selection before the new model is set, so no stale row index points into
			// the new data.
			_Workspaces.setSelectedRow(null);
			_Workspaces.setModel(new WSTableModel(this));
		}

	
		/// <summary>
		/// Inner Class : Model for the table
		/// Redefine the abstract TableModel class
		/// </summary>
		private class WSTableModel : CATTableModel , CATTableModelTypeEx, CATTableModelTypeExCollab, CATTableModelCtxMenuEx
		{
			/// <summary>
			/// Column order: 0 owner, 1 name, 2 creation date, 3 state; getColumnTitle and getImage
			/// use the same order.
			/// </summary>
			public override string getCell(int iRow, int iColumn)
			{
				if (iColumn == 1)
					return " " +_dialog.WSName.elementAt(iRow);
				else if (iColumn == 0)
				  return " " +_dialog.WSOwnerID.elementAt(iRow);
				else if (iColumn == 2)
				  return " " +_dialog.WSCreationDate.elementAt(iRow);
				else if (iColumn == 3)
				{
				  // The state is compared as the text "true", so any stored value converts;
				  // anything else shows as hide.
				  if ((""+_dialog.state.elementAt(iRow)).Equals("true"))
				    return _dialog._Workspaces.getNLS("show","show");
				  else 
				    return _dialog._Workspaces.getNLS("hide","hide");
				}
				else
				  return "";
			}

			public override int getColumnCount()
			{
				return (4);
			}


			public override int getRowCount()
			{
				return _dialog.WSName.size();
			}

			
			public override string getColumnTitle(int iColumn)
			{
				String nameColumn = "";
    			switch (iColumn)
    			{
    				case 0 : nameColumn = _dialog._Workspaces.getNLS("Owner", "Owner");
    					      break;
    				case 1 : nameColumn = _dialog._Workspaces.getNLS("Workspace_Name", "Workspace_Name");
    					      break;
    				case 2 : nameColumn = _dialog._Workspaces.getNLS("Workspace_CreateDate", "Workspace_CreateDate");
					          break;
    				case 3 : nameColumn = _dialog._Workspaces.getNLS("State", "State");
    					      break;
    			}
    			return nameColumn;
			}

			
			public override int getType(int iRow, int iColumn)
			{
				// Owner and state columns are type 0, name and date type 1.
				if (iColumn == 0 || iColumn == 3)
					return 0;
				else
					return 1;
			}


			public override bool getCheck(int iRow, int iColumn)
			{
				return false;
			}


			public override void setCheck(int iRow, int iColumn, bool iVal)
		 	{}


			public override string getImage(int iRow, int iColumn)
			{
				if (iColumn == 3)
					return "Tree_Menu.gif";
				else if (iColumn == 1)
					return "icons/small/I_PNRFavFolder.gif";
				else if (iColumn == 0)
					return "Check.gif";
				else return null;
			}

			
			public override string getLink(int iRow, int iColumn)
			{
				return (null);
			}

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

			/// <summary>
			/// Return the Menu Model
			/// </summary>
			/// <param name="iRow">index of the row</param>
			/// <param name="iCol">index of the column</param>
			/// <returns>The menu Model</returns>
			public override CATMenuModel getContextualMenu(int iRow,int iCol)
			{
				// Every cell shares one menu model, built once per table model.
				return _model;
			}

			private CATMenuModel  _model;
			private ENOVWorkspaceChoose _dialog;

			public WSTableModel(ENOVWorkspaceChoose iDialog)
			{
				_dialog = iDialog;
				_model = new ContextualMenu(_dialog);
			}
		}

		/// <summary>
		/// Contextual menu class
		/// Redefine the CATMenuModel class
		/// </summary>			
		public class ContextualMenu : CATMenuModel
		{
			private Vector items;
			private ENOVWorkspaceChoose _dialog;

		    /// <summary>
		    /// Sets the list of Items
		    /// </summary>
		    /// <param name="iItem">item being called</param>
		    /// <param name="iContext">context - currently of no use</param>
		    /// <returns>Vector containing the Menu Items to be excuted</returns>
		    public virtual Enumeration getItems(String iItem, Object iContext)
			{
		        // The same Vector is cleared and refilled on each call, so an earlier enumeration
		        // sees the new contents.
		        items.removeAllElements();
		        items.addElement("Properties");
		        // These command names must match those tested in onCellMenu.
		        items.addElement("AddHide");
		  		return items.elements();
			}


	  	/// <summary>
	  	/// Sees if the item is be a sub-menu
	  	/// </summary>
	    /// <param name="iItem">Menu item (node)</param>
	    /// <param name="iContext">context - currently of no use</param>
			/// <returns>true if the node is a sub-menu, false if not</returns>
		public virtual bool isSubMenu(String iItem, Object iContext)
		{
	        return false;
		}

		  /// <summary>
		  /// Displays Menu (JCheckBox)
		  /// </summary>
		  /// <param name="iItem">item being called</param>
		  /// <param name="iContext">context</param>
		virtual public bool isCheckBox(String iItem, Object iContext)
		{
		  return false;
		}

		/// <summary>
		/// Sets the currently "Checked" Menu Item (JCheckBox)
		/// </summary>
		/// <param name="iItem">item being called</param>
		/// <param name="iContext">context - currently of no use</param>
		virtual public bool isChecked(String iItem, Object iContext)
		{
		  return false;
		}

		/// <summary>
		/// Returns the icons for the menu items, as a String of the filename of the icon
		/// </summary>
		/// <param name="iItem">item being called</param>
		/// <param name="iContext">context - currently of no use</param>
		/// <returns>the string for the name of the image file</returns>
		public virtual string getItemIcon(String iItem, Object iContext)
		{
		  if (iItem.CompareTo("Properties") == 0)
				return ("icons/small/I_CMD_pprproperties.gif");
			else if (iItem.CompareTo("AddHide") == 0)
			  return ("icons/small/I_CMD_PNRShowHideFav.gif");
			else return (null);
		}

		/// <summary>
		/// Returns the label for the menu items (as defined in the NLS File)
		/// </summary>
		/// <param name="iItem">item being called</param>
		/// <param name="iContext">context - currently of no use</param>
	    /// <returns>the string value of the menu item</returns>
		public virtual string getItemLabel(String iItem, Object iContext)
		{
			if (iItem.Equals("Properties"))
				return (_dialog._Workspaces.getNLS("Properties", "Properties"));
			else if (iItem.Equals("AddHide"))
			  return (_dialog._Workspaces.getNLS("AddHide", "Add/Hide"));
			else 
			  return "";
		}

		public ContextualMenu(ENOVWorkspaceChoose iDialog)
		{
		    _dialog = iDialog;
			items = new Vector();
		}
	}

	}

}
