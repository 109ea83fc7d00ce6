using System;
using java.io;
using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBregistry.action.interfaces;
using com.quavanex.catjsystem;
using com.quavanex.catjdialog;
using com.quavanex.PPRNBbase.debug;
using com.quavanex.PPRNUI3DViewer.controller.settings.model;
using com.quavanex.PPRNUI3DViewer.settings.controller;

namespace com.quavanex.PPRNUI3DViewer.controller.settings
{	
    /// <summary>
    /// Dialog editing the list of shared directory paths; rows are addressed by index.
    /// </summary>
    public class LORDELOR3DExplorerSettings:CATUserDialog
	{
		/**
		* Tableau affichant les donnees
		*/
		public CATTable settings;
		/**
		* Node XML de chaque service
		*/
		private CATXMLNode _services;
	    /**
		* Donnees par defaut
		*/
		private String defaultDatas=null;
	    
		/**
		* champ de saisie des donnees.
		*/
		public CATTextField qPath;
		private  LORDELOR3DExplorerSettingsModel _model=null;
		public CATButton tUpdate;
		public CATButton tModify;
		/// <summary>
		/// Index of the row being edited, or -1 when none; both constructors set -1.
		/// </summary>
		public int currentModify;
		public CATButton tEdit;
		/**
		* Constructeur
		*/
		public  LORDELOR3DExplorerSettings(CATDialog	iParent,
									  String	iName):base(iParent,iName,"LORDELOR3DExplorerSettings")
		{
			currentModify=-1;			
		}		
		
		/**
		* Constructeur
		*/
		public LORDELOR3DExplorerSettings():base()
		{		
			currentModify=-1;			
		}
	
		/**
		* Repository des settings de l'utilisateur et valeur qui y tient les repertoires partages.
		*/
		public const String SETTINGS_NAME="3DExplorerSettings";
		public const String SETTINGS_TAG="_3DExplorerSettings";

		/**
		* Initialisation du dialog.
		*/
		public override void onCreate(CATDialog iSource,CATNotification iNotification,Object iData)
		{
			onInit(iSource,iNotification,iData);
		}

		/**
		* Les repertoires partages sauvegardes dans le tableau, et sa barre d'outils.
		*/
		public virtual void onInit(CATDialog iSource,CATNotification iNotification,Object iData)
		{
			defaultDatas=readDatas(iSource.getSession());
			_services=CATXMLNode.createNode(new StringReader(defaultDatas));
			_model=new LORDELOR3DExplorerSettingsModel(_services);
			settings.setModel(_model);
			settings.setToolbar(new com.quavanex.PPRNUI3DViewer.controller.settings.toolbar.LORDELOR3DExplorerSettingsCmd());
		}

		/**
		* Les repertoires partages de l'utilisateur (aucun tant qu'il n'en a pas sauvegarde).
		*/
		public static String readDatas(CATSession iSession)
		{
			return new CATSetting(iSession.getEnv(),false).getString(SETTINGS_NAME,SETTINGS_TAG,"<"+SETTINGS_TAG+"/>");
		}

		/**
		* Sauvegarde des donnees du tableau dans les settings de l'utilisateur; Undo y revient.
		*/
		public virtual void saveDatas(CATDialog iDialog,CATNotification iNotification,Object iData)
		{
			String datas=_model.getXMLDatas().ToString();
			CATSetting setting=new CATSetting(iDialog.getSession().getEnv(),false);
			setting.setString(SETTINGS_NAME,SETTINGS_TAG,datas,(sbyte)0);
			setting.saveRepo(SETTINGS_NAME);
			defaultDatas=datas;
		}

		/**
		* Traite les commandes recue par le dialog
		*/
		public  virtual void  OnToolBarCommand(CATDialog iDialog,CATNotification iNotification,Object iData)
		{
			CATMenuNotification n_clicked=(CATMenuNotification)iNotification;
			
			// Unlike the viewer settings, this dialog has no bt_Default command.
			if (n_clicked.getCommand().Equals("bt_Save"))
				saveDatas(iDialog,iNotification,iData);
			else if (n_clicked.getCommand().Equals("bt_Delete"))
				onDelete(iDialog,iNotification,iData);
			else if (n_clicked.getCommand().Equals("bt_Modify"))
				onModify(iDialog,iNotification,iData);
			else if (n_clicked.getCommand().Equals("bt_Undo"))
				onExit(iDialog,iNotification,iData);
		}
				
		public virtual void addAction(CATDialog iDialog, CATNotification iNotification, Object iData)
		{
			String[] values=getValues();
			// Adding changes only the model; nothing is saved until Save.
			if (values[0] !=null && values[0].Length >0)
				_model.addRow(values[0]);
			qPath.setText("");
		}
		
		/**
		* quitte sans sauvegarder
		*/
		public virtual void onExit(CATDialog iDialog,CATNotification iNotification,Object iData)
		{						
			// Undo reparses the stored XML and keeps the node in _services.
			StringReader r = new StringReader(defaultDatas);
			_services=CATXMLNode.createNode(r);
			_model.setDatas(_services);
		}
	
		/**
		* supprime les donnees selectionnees.
		*/
		public virtual void onDelete(CATDialog iDialog, CATNotification iNotification, Object iData)
		{			
			int[] rows=settings.getAllRowSelected();
			_model.deleteRows(rows);
			currentModify=-1;
			settings.setSelectedRow(null);			
		}
	
		/**
		* met a jour le tableau.
		*/
		public virtual void onUpdate(CATDialog iDialog, CATNotification iNotification, Object iData)
		{			
			// With no row chosen for editing, Update is ignored; after a successful update the
			// edit index returns to -1.
			if (currentModify != -1)
			{
				String[] values=getValues();
				if (values[0] !=null && values[0].Length >0)
				{
					_model.updateRow(values[0],currentModify);
					currentModify=-1;
					qPath.setText("");
				}
			}
		}

		/**
		* recupere l'identifiant de l'URL a modifier
		*/
		public virtual void rowSelected(CATDialog iDialog, CATNotification iNotification, Object iData)
		{
			int[] rowSelected =settings.getAllRowSelected();
			this.onModify(iDialog,iNotification,iData);
			// Only a null selection resets the edit; a multi-row selection keeps the previous
			// index.
			if (rowSelected == null)
			{
				qPath.setText("");
				currentModify=-1;
			}
		}
	
		/**
		* recupere les donnees a modifier. 
		*/
		public virtual void onModify(CATDialog iDialog, CATNotification iNotification, Object iData)
		{
			int[] rowSelected;
			rowSelected=settings.getAllRowSelected();	
			if (rowSelected != null && rowSelected.Length== 1)
			{
				// The index is stored; a delete resets it, since shifted rows would make it point
				// at another path.
				currentModify=rowSelected[0];
				qPath.setText(_model.getCell(rowSelected[0],0));
			}			
		}

		/**
		* recupperer les champs de saisie.
		*/
		public virtual String[] getValues()
		{		
			String[] values=new String[1];
			values[0]=qPath.getText();
			return values;
		}
    }
}
