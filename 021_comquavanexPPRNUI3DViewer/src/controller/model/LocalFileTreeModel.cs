using System;
using java.io;
using com.quavanex.PPRNBbase.debug;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.services.register.local;
using com.quavanex.catjsystem;
using com.quavanex.catjdialog;
using com.quavanex.PPRNBregistry.action;
using com.quavanex.PPRNBregistry.action.model;


namespace com.quavanex.PPRNUI3DViewer.controller.model
{	
/// <summary>
/// Tree of local files where each node is a path string, except for the root label and the model
/// itself, which stands for the computer.
/// </summary>
public class LocalFileTreeModel:CATTreeModel,CATTreeModelCtxMenuEx
{
	private ActionMenuModel _menuModel;
	private Object _root;
	private CATXMLNode _sharedDirectories=null;
	private bool _slow=false;
	
	public LocalFileTreeModel(CATXMLNode iRoot)
	{
		_sharedDirectories=iRoot;
		_root="Shared directories";
	}
	
	public LocalFileTreeModel()
	{
		_root="Shared directories";
	}
	#region CATTreeModel Interface
	
	public virtual Object getFather(Object iNode)
	{
		// The model instance is the only node with no parent.
		if (iNode == this)
			return null;
		else
		{
			File f_file =new File((String)iNode);
			return f_file.getParent();
		}
	}
	
	/** 
	* lire l'icone identifie par un noeud
	* @param iNode noeud 
	* @return l'URL du fichier image ou l'indication d'une image de la palette : $/...
	* @see internalLib
	*/
	public virtual String getIcon(Object iNode)
	{
		if (iNode is String && ((String)iNode).Equals("Shared directories"))
			return "ShComp";
		else if (iNode == this)
			return "Computer";
		
		else
		{
			File f_file =new File((String)iNode);
			if (f_file.isDirectory())
				return "PUFolder";
			
			return "PUFile";
		}
	}
	
	/** 
	* lire le nom de l'objet identifie par
	* le noeud
	* @param iNode noeud 
	*/
	public virtual String getLabel(Object iNode)
	{
		if (iNode == this)
			return "Computer";
		
		File f_file =new File((String)iNode);
		String f_name=f_file.getName();
		
		if (f_name.Length==0)
			f_name=f_file.getAbsolutePath();
		
		return f_name;
	}
	
	public virtual Object getRoot()
	{
		return _root;
	}

	/** 
	* lire les fils d'un noeud: les repertoires partages sous la racine (leur Path), le contenu
	* d'un repertoire (les chemins, par nom)
	* @param iNode noeud 
	*/
	public virtual java.util.Enumeration getChildren(Object iNode)
	{
		java.util.Vector children = new java.util.Vector();
		if ("Shared directories".Equals(iNode))
		{
			if (_sharedDirectories != null)
				for (java.util.Enumeration e = _sharedDirectories.getChildren(); e.hasMoreElements(); )
				{
					Object child = e.nextElement();
					if (child is CATXMLNode)
						children.addElement(((CATXMLNode)child).getAttr("Path", "none"));
				}
		}
		else if (iNode is String)
		{
			File f_file = new File((String)iNode);
			String[] names = f_file.list();
			if (names != null)
			{
				Array.Sort(names, StringComparer.Ordinal);
				for (int i = 0; i < names.Length; i++)
					children.addElement(new File(f_file, names[i]).getPath());
			}
		}
		return children.elements();
	}
	
	/** 
	* lire le statut du noeud s il a des fils ou pas.
	* @param iNode noeud 
	*/
	public virtual bool hasChildren(Object iNode)
	{
		// The root label is always expandable; a file path is expandable only while it is a
		// directory.
		if (iNode is String && ((String)iNode).Equals("Shared directories"))
			return true;
		if (iNode == this)
			return true;
		
		if (new File((String)iNode).isDirectory())
			return true;
		
		return false;
	}
	#endregion
	
	#region CATTreeModelCtxMenuEx Interface
	/** 
	* Retourner le menu contectuel attache a la feuille de l'arbre
	* identifier par le Node
	* @param iNode 
	* @return Le menu conceptuel assoccie a la feuille de l'arbre
	*/
	public virtual CATMenuModel getContextualMenu(Object iNode)
	{		
		if (iNode != this)
		{			
			File f_file =new File((String)iNode);
			String path=(String)iNode;

			// The extension is the text after the last dot in the whole path, so a dotted folder
			// name also counts; with no dot it is "DIRECTORY".
			int index=path.LastIndexOf(".");
			String t_extention="DIRECTORY";
			if (index != -1)
				t_extention=path.Substring(index+1);
			PortalUID f_id=PortalUID.getPortalUID("LocalFile","default",path,t_extention);
			f_id.addParameter("Nickname",f_file.getName());
			// One shared menu model is pointed at the clicked node before it is returned;
			// setContextualMenuModel must be called first.
			_menuModel.setObjectUID(f_id);
			return _menuModel;
		}
		return null;
	}
	
	/**
	* Positionner un model au menu contextuelle
	*/
	public virtual void setContextualMenuModel(ActionMenuModel menuModel)
	{
		_menuModel=menuModel;
	}
	#endregion
}
}
