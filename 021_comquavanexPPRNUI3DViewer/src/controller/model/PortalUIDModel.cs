/*
 * One-column table of PortalUIDs made from the local files at a path. addData turns a single file,
 * or each plain file directly inside a directory, into a RemoteFile UID. Its extension is the text
 * after the last dot. The table shows each UID's string form, and addData only appends, so rows
 * build up across calls.
 */
using System;
using java.io;
using java.util;
using com.quavanex.PPRNBbase.debug;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.services.register.local;
using com.quavanex.catjsystem;
using com.quavanex.catjdialog;
using com.quavanex.PPRNBregistry.action;
using com.quavanex.PPRNBregistry.action.model;

namespace com.quavanex.PPRNUI3DViewer.controller.model
{	
public class PortalUIDModel : CATTableModel
{
	public Vector uids;
	
	public PortalUIDModel():base()
	{
		uids=new Vector();
	}
	
	public virtual String getRowValue(int irow)
	{
		return uids.elementAt(irow).ToString();
	}
	
	/// <summary>
	/// A directory's subdirectories are skipped, not descended into. A path that is neither a file
	/// nor a listable directory adds nothing and doesn't refresh.
	/// </summary>
	public virtual void addData(String path_file)
	{		

		File f=new File(path_file);		
		
		if (f.isFile())
		{			
			int index=path_file.LastIndexOf(".");
			String extension="";
			// For example, /data/part.step gives step, while readme gives an empty extension.
			if (index != -1)
				extension=path_file.Substring(index+1);
			PortalUID t_uid=PortalUID.getPortalUID("RemoteFile","default",path_file,extension);
			uids.addElement(t_uid);
			refreshContent();
		}
		else
		{	
			String[] lst_files=f.list();
			if (lst_files != null)
			{
				Console.Out.WriteLine("lst_files="+lst_files.Length);
				int l=lst_files.Length;				
				for (int i=0;i<l;i++)
				{					
					String fs_name=f.getPath()+File.separator+lst_files[i];
					Console.Out.WriteLine("fs_name="+fs_name);
					File fs=new File(fs_name);
					if (fs.isFile())
					{
						path_file=fs.getPath();
						int index=path_file.LastIndexOf(".");
						String extension="";
						if (index != -1)
							extension=path_file.Substring(index+1);
						PortalUID t_uid=PortalUID.getPortalUID("RemoteFile","default",path_file,extension);
						uids.addElement(t_uid);
					}
				}
				// The table is refreshed once after the whole directory, not once per file.
				refreshContent();
			}
		}
	}
	
	/** 
	* Definit le nombre de colonnes du modele
	* 
	*/
	public override int getColumnCount()
	{
		return 1;
	}
	
	/** 
	* Definit le titre de chaque colonne
	* 
	*/
	public override String getColumnTitle(int iColumn)
	{
		return "Convert to Portal UID";
	}
	
	/** 
	* Definit le nombre de lignes du modele
	* 
	*/
	public override int getRowCount()
	{
		return uids.size();
	}
	
	public override String getCell(int iRow, int iColumn)
	{
		return uids.elementAt(iRow).ToString();
	}	
}	
}
