using System;
using java.io;
using com.quavanex.catjsystem;
using com.quavanex.catjdialog;
using com.quavanex.PPRNUI3DViewer.settings.model;
namespace com.quavanex.PPRNUI3DViewer.settings.controller
{	
	/// <summary>
	/// Base for table-backed settings dialogs whose rows are edited through one text field;
	/// subclasses supply the settings name, tag and default XML.
	/// </summary>
	public abstract class LORDELORCtrlViewerSettings:CATUserDialog
	{
		#region members
		private const String COMPONENT_NAME = "LORDELORCtrlViewerSettings";		
		/**
		* Tableau affichant les donnees
		*/
		public CATTable settings;
		/**
		* champ de text de saisie.
		*/
		public CATTextField qType;
		/**
		* controler des donnees
		*/
		private LORDELOR3DViewerSettingsModel _model=null;
		public CATButton tUpdate;
		public CATButton tModify;
		/**
		* identifiant de la ligne en cours de modification
		*/
		private String _currentModify=null;
		public CATOptionPanel _option;
		public CATButton tEdit;
		public CATTextField qParameters=null;
	    /// <summary>
	    /// XML reloaded by Undo; onExit parses it, so it must hold valid XML before Undo is used.
	    /// </summary>
	    private String defaultDatas=null;
	    #endregion 	
	    #region constructor
		public LORDELORCtrlViewerSettings(CATDialog	iParent,String iName,String iXMLDlg):base(iParent,iName,iXMLDlg)
		{
		}
		public LORDELORCtrlViewerSettings():base() {
			
		}
		#endregion		
		#region methods
		public abstract override String getSettingsName();		
		public abstract override String getDefaultSettings(CATSession iSession);
		public abstract override String getSettingsTag();
		
		/**
		* Initialisation du dialog.
        */
		public override void  onCreate(CATDialog iSource,CATNotification iNotification,Object iData)
		{
			// Creation and re-initialisation share one path, so setup lives in onInit.
			onInit(iSource,iNotification,iData);
		}
	
		/**
		* Traitement des evenements emis par les boutons de la barre d'outils
		*/
		public  override void  OnToolBarCommand(CATDialog iDialog, CATNotification iNotification, Object iData)
		{
			CATMenuNotification n_clicked=(CATMenuNotification) iNotification;
			if (n_clicked.getCommand().Equals("bt_Save"))// sauvegarde des donnees
				saveDatas(iDialog,iNotification,iData);
			else if (n_clicked.getCommand().Equals("bt_Delete"))
				onDelete(iDialog,iNotification,iData);
			else if (n_clicked.getCommand().Equals("bt_Modify"))
				onModify(iDialog,iNotification,iData);
			else if (n_clicked.getCommand().Equals("bt_Undo"))
				onExit(iDialog,iNotification,iData);
			else if (n_clicked.getCommand().Equals("bt_Default"))
				onDefault(iDialog,iNotification,iData);
		}
		
		public  override void addAction(CATDialog iDialog, CATNotification iNotification, Object iData)
		{
			// Empty input adds no row, but the field is still cleared afterwards.
			if (getValue() !=null && getValue().Length >0)
			{
				_model.addRow(getValue());
				saveDatas(iDialog,iNotification,iData);
			}
			qType.setText("");
		}
		
		/**
		* Restitue les valeurs par defaut
		*/
		public override void onDefault(CATDialog iDialog, CATNotification iNotification, Object iData)
		{
			// Defaults replace every row, and are saved at once rather than waiting for Save.
			StringReader r = new StringReader(getDefaultSettings(iDialog.getSession()));
			_model.setDatas(CATXMLNode.createNode(r));
			saveDatas(iDialog,iNotification,iData);
		}
	
		/**
		* Annule les modifs apporte
		*/
		public override void onExit(CATDialog iDialog,CATNotification iNotification,Object iData)
		{
			// Undo restores the rows from the stored XML without saving.
			StringReader r = new StringReader(defaultDatas);
			_model.setDatas(CATXMLNode.createNode(r));
		}
	
		public override void onDelete(CATDialog iDialog,CATNotification iNotification,Object iData)
		{
			String[] rows=settings.getSelectedKeys();
			if (rows != null && rows.Length > 0)
			{	
				_model.deleteRows(rows);
				// Selection and edit key are cleared because the deleted keys no longer exist.
				settings.setSelectedKeys(null);
				_currentModify=null;
				saveDatas(iDialog,iNotification,iData);
				qType.setText("");
			}		
		}
	
		public override void onUpdate(CATDialog iDialog,CATNotification iNotification,Object iData)
		{	
			
			if (_currentModify != null && getValue()!=null && getValue().Length >0)
			{
				_model.updateRow(getValue(),_currentModify);
				saveDatas(iDialog,iNotification,iData);
			}
		}

		public override void rowSelected(CATDialog iDialog,CATNotification iNotification,Object iData)
		{
			// onModify runs first; when zero or several rows are selected it leaves the field as
			// it was, so the field and edit key are reset here.
			this.onModify(iDialog,iNotification,iData);
			if (settings.getSelectedKeys() == null || settings.getSelectedKeys().Length >1)
			{
				qType.setText("");
				_currentModify=null;
			}
		}
	
		/**
		* Active le mode de modification
		*/
		public override void onModify(CATDialog iDialog,CATNotification iNotification,Object iData)
		{
			String[] rowSelected;
			rowSelected=settings.getSelectedKeys();	
			if (rowSelected != null && rowSelected.Length== 1)
			{
				_currentModify=rowSelected[0];
				// Only column 0 is edited; a row is identified by its key, not its position.
				qType.setText(_model.getCell(_currentModify,0));
			}
		}	

		/**
		* Recupere la valeur a sauvegarder en modifload
		*/
		public override String getValue()
		{
			return qType.getText();
		}		
		#endregion
	}
}
