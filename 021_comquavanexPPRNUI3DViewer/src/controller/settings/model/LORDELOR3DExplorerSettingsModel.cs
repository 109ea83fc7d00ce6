/*
 * Table model behind LORDELOR3DExplorerSettings. It holds the shared-directory paths as strings in
 * one column and loads them from the Path attributes of a settings XML node's children. It writes
 * them back as Sharing elements under _3DExplorerSettings. Each edit refreshes the table.
 */
using System;
using java.util;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyxmlapp;
using com.quavanex.catjdialog;

namespace com.quavanex.PPRNUI3DViewer.controller.settings.model
{	
	public class LORDELOR3DExplorerSettingsModel:CATTableModel
	{
		/**
		* chemins des repertoires partages
		*/
		private Vector v_datas=null;
		
		public LORDELOR3DExplorerSettingsModel(CATXMLNode datas)
		{
			setDatas(datas);
		}
		
		/**
		* charge les chemins depuis le noeud XML
		*/
		public virtual void setDatas(CATXMLNode datas)
		{
			// A null node keeps the current rows; until the first non-null load, v_datas stays
			// null.
			if (datas != null)
			{
				v_datas=new Vector();
				Enumeration children=datas.getChildren();
				while (children.hasMoreElements())
				{
					CATXMLNode child=(CATXMLNode)children.nextElement();
					// A child without Path shows as none.
					v_datas.addElement(child.getAttr("Path","none"));
				}
				refreshContent();
			}
		}
		
		public virtual void addRow(String row)
		{
			v_datas.addElement(row);
			refreshContent();
		}
		
		public virtual void updateRow(String row,int irow)
		{
			v_datas.setElementAt(row,irow);
			refreshContent();
		}
		
		public override int getRowCount()
		{
			return v_datas.size();
		}
		
		public override int getColumnCount()
		{
			return 1;
		}
		
		public override String getColumnTitle(int iColumn)
		{
			if (iColumn == 0)
				return "Path";
			return "";
		}
		
		public override String getCell(int iRow,int iCol)
		{
			return v_datas.elementAt(iRow).ToString();
		}
		
		public virtual void deleteRows(int[] rows)
		{
			// Rows are removed from the highest index down, so earlier removals don't shift the
			// indices still to be removed; for example, {1,3} removes 3 and then 1. The clone
			// leaves the caller's array unsorted.
			int[] sorted=(int[])rows.Clone();
			Array.Sort(sorted);
			for (int i=sorted.Length-1;i>=0;i--)
				v_datas.removeElementAt(sorted[i]);
			refreshContent();
		}
		
		/**
		* construit le XML des donnees a sauvegarder
		*/
		public virtual java.lang.StringBuffer getXMLDatas()
		{
			java.lang.StringBuffer xml=new java.lang.StringBuffer("<?xml version=\"1.0\" encoding=\"UTF-8\"?><_3DExplorerSettings>");
			int count=v_datas.size();
			for (int i=0;i<count;i++)
				xml.append("<Sharing Path=\""+System.Security.SecurityElement.Escape(Convert.ToString(v_datas.elementAt(i)))+"\"/>");
			xml.append("</_3DExplorerSettings>");
			return xml;
		}
	}
}
