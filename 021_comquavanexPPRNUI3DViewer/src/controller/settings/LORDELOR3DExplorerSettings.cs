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
		* Traite les commandes recue par le dialog
		*/
		public  override void  OnToolBarCommand(CATDialog iDialog,CATNotification iNotification,Object iData)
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
				
		public override void addAction(CATDialog iDialog, CATNotification iNotification, Object iData)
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
		public override void onExit(CATDialog iDialog,CATNotification iNotification,Object iData)
		{						
			// Undo reparses the stored XML and keeps the node in _services.
			StringReader r = new StringReader(defaultDatas);
			_services=CATXMLNode.createNode(r);
			_model.setDatas(_services);
		}
	
		/**
		* supprime les donnees selectionnees.
		*/
		public override void onDelete(CATDialog iDialog, CATNotification iNotification, Object iData)
		{			
			int[] rows=settings.getAllRowSelected();
			_model.deleteRows(rows);
			settings.setSelectedRow(null);			
		}
	
		/**
		* met a jour le tableau.
		*/
		public override void onUpdate(CATDialog iDialog, CATNotification iNotification, Object iData)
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
		public override void rowSelected(CATDialog iDialog, CATNotification iNotification, Object iData)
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
		public override void onModify(CATDialog iDialog, CATNotification iNotification, Object iData)
		{
			int[] rowSelected;
			rowSelected=settings.getAllRowSelected();	
			if (rowSelected != null && rowSelected.Length== 1)
			{
				// The index is stored, so a delete that shifts rows can make it point at another
				// path.
				currentModify=rowSelected[0];
				qPath.setText(_model.getCell(rowSelected[0],0));
			}			
		}

		/**
		* recupperer les champs de saisie.
		*/
		public override String[] getValues()
		{		
			String[] values=new String[1];
			values[0]=qPath.getText();
			return values;
		}
    }
}
