/*
 * Base dialog for editing a list of values in a table and keeping it in the user's settings.
 * Subclasses give the repository name, the value tag and the default XML. onCreate loads the saved
 * XML, or else the defaults, into a keyed model and attaches the toolbar. Add, delete, update and
 * default write the settings at once, while Undo reloads defaultDatas, the last text read or
 * saved. Rows are addressed by key, so the row being edited is kept in _currentModify as a key
 * string.
 */
using System;
using java.io;
using com.quavanex.catjsystem;
using com.quavanex.catjdialog;
using com.quavanex.PPRNUI3DViewer.settings.model;
namespace com.quavanex.PPRNUI3DViewer.settings.controller
{	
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
	    /// Last XML read or saved; onExit restores the table from it.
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
		/// <summary>
		/// Repository name passed to CATSetting for reading and saving.
		/// </summary>
		public abstract String getSettingsName();		
		/// <summary>
		/// Default XML, used when the repository holds no value and by bt_Default.
		/// </summary>
		public abstract String getDefaultSettings(CATSession iSession);
		/// <summary>
		/// Value name in the repository, also passed to the model.
		/// </summary>
		public abstract String getSettingsTag();
		
		/**
		* Initialisation du dialog.
        */
		public override void  onCreate(CATDialog iSource,CATNotification iNotification,Object iData)
		{
			onInit(iSource,iNotification,iData);
		}
	
		/**
		* Initialisation: les donnees sauvegardees (sinon par defaut) dans le tableau, et sa barre
		* d'outils.
		*/
		public virtual void onInit(CATDialog iSource,CATNotification iNotification,Object iData)
		{
			// Must come before the model is built, since the model is filled from this text.
			defaultDatas=readDatas(iSource.getSession());
			_model=new LORDELOR3DViewerSettingsModel(settings,CATXMLNode.createNode(new StringReader(defaultDatas)),getSettingsTag());
			// The table's selection is then read as keys, which onModify, onDelete and rowSelected
			// rely on.
			settings.setKeyModel(_model);
			settings.setToolbar(new com.quavanex.PPRNUI3DViewer.settings.toolbar.LORDELOR3DViewerToolBar());
		}

		/**
		* Les donnees de l'utilisateur: la valeur getSettingsTag() du repository getSettingsName(),
		* sinon les donnees par defaut.
		*/
		public virtual String readDatas(CATSession iSession)
		{
			// Passing null as the fallback lets a missing value be told apart from a saved one.
			String datas=new CATSetting(iSession.getEnv(),false).getString(getSettingsName(),getSettingsTag(),null);
			return (datas != null) ? datas : getDefaultSettings(iSession);
		}

		/**
		* Sauvegarde des donnees du tableau dans les settings de l'utilisateur; Undo y revient.
		*/
		public virtual void saveDatas(CATDialog iDialog,CATNotification iNotification,Object iData)
		{
			String datas=_model.getXMLDatas();
			CATSetting setting=new CATSetting(iDialog.getSession().getEnv(),false);
			setting.setString(getSettingsName(),getSettingsTag(),datas,(sbyte)0);
			setting.saveRepo(getSettingsName());
			// After a save, Undo returns to this saved state rather than to what was first loaded.
			defaultDatas=datas;
		}

		/**
		* Traitement des evenements emis par les boutons de la barre d'outils
		*/
		public  virtual void  OnToolBarCommand(CATDialog iDialog, CATNotification iNotification, Object iData)
		{
			// Commands that match none of the five IDs are ignored.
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
		
		public  virtual void addAction(CATDialog iDialog, CATNotification iNotification, Object iData)
		{
			// An empty field adds nothing, but it is still cleared.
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
		public virtual void onDefault(CATDialog iDialog, CATNotification iNotification, Object iData)
		{
			StringReader r = new StringReader(getDefaultSettings(iDialog.getSession()));
			_model.setDatas(CATXMLNode.createNode(r));
			// The defaults are saved at once, so Undo can't bring back the list they replaced.
			saveDatas(iDialog,iNotification,iData);
		}
	
		/**
		* Annule les modifs apporte
		*/
		public virtual void onExit(CATDialog iDialog,CATNotification iNotification,Object iData)
		{
			// Reloads the last saved or read XML without writing the settings.
			StringReader r = new StringReader(defaultDatas);
			_model.setDatas(CATXMLNode.createNode(r));
		}
	
		public virtual void onDelete(CATDialog iDialog,CATNotification iNotification,Object iData)
		{
			String[] rows=settings.getSelectedKeys();
			if (rows != null && rows.Length > 0)
			{	
				// Deleting clears the selection and the edited key, since the removed key may be
				// the one being edited.
				_model.deleteRows(rows);
				settings.setSelectedKeys(null);
				_currentModify=null;
				saveDatas(iDialog,iNotification,iData);
				qType.setText("");
			}		
		}
	
		public virtual void onUpdate(CATDialog iDialog,CATNotification iNotification,Object iData)
		{	
			
			// Updates only after onModify has chosen exactly one row. The key stays set, so later
			// updates keep going to that same row.
			if (_currentModify != null && getValue()!=null && getValue().Length >0)
			{
				_model.updateRow(getValue(),_currentModify);
				saveDatas(iDialog,iNotification,iData);
			}
		}

		public virtual void rowSelected(CATDialog iDialog,CATNotification iNotification,Object iData)
		{
			this.onModify(iDialog,iNotification,iData);
			// onModify runs first, so one selected row loads its value into the field. With no
			// selection, or several rows, the field and the key are reset.
			if (settings.getSelectedKeys() == null || settings.getSelectedKeys().Length >1)
			{
				qType.setText("");
				_currentModify=null;
			}
		}
	
		/**
		* Active le mode de modification
		*/
		public virtual void onModify(CATDialog iDialog,CATNotification iNotification,Object iData)
		{
			String[] rowSelected;
			rowSelected=settings.getSelectedKeys();	
			if (rowSelected != null && rowSelected.Length== 1)
			{
				_currentModify=rowSelected[0];
				qType.setText(_model.getCell(_currentModify,0));
			}
		}	

		/**
		* Recupere la valeur a sauvegarder en modifload
		*/
		public virtual String getValue()
		{
			// Returns the raw field text, untrimmed; callers read it several times per action.
			return qType.getText();
		}		
		#endregion
	}
}
