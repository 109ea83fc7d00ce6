/*
 * Holds the table model for the supported-type settings: a Vector of strings shown in one column,
 * where each row's key is its index written as a string. The model loads the "value" attribute of
 * each child XML node, supports adding, updating and deleting rows, and writes the list back as
 * MimeType XML. Every change calls refreshContent so that the table shows it.
 */
using System;
using java.util;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyxmlapp;
using System.Text;


namespace com.quavanex.PPRNUI3DViewer.settings.model
{
	public class LORDELOR3DViewerSettingsModel : CATKeyTableModel
	{
		public LORDELOR3DViewerSettingsModel( CATTable table,  CATXMLNode datas) : this(table, datas, "_3DViewerMT") {}
		public LORDELOR3DViewerSettingsModel( CATTable table,  CATXMLNode datas,  String iSettingTag)
		{
			v_datas = null;
			_table = null;
			settingTag = null;
			_table = table;
			this.setDatas(datas);
			settingTag = iSettingTag;
		}

		public virtual void setDatas( CATXMLNode datas)
		{
			// A null node leaves the current data and table unchanged.
			if(datas != null)
			{
				v_datas = new Vector();
				Enumeration enum_LORDELORProperty = datas.getChildren();
				while(enum_LORDELORProperty.hasMoreElements()) {
					CATXMLNode lordelorProperty = (CATXMLNode)enum_LORDELORProperty.nextElement();
					String type = lordelorProperty.getAttr("value", "");
					v_datas.addElement(type);
				}
				
				refreshContent();
			}
		}
		
		public virtual void addRow(String row)
		{
			v_datas.addElement(row);
			refreshContent();
		}

		public virtual void updateRow(String row, String iKey)
		{
			// A key at or beyond the row count appends a new row instead of replacing one.
			if((v_datas != null) && (int.Parse(iKey) < v_datas.size()))
				v_datas.setElementAt(row, int.Parse(iKey));
			else
				v_datas.addElement(row);
			refreshContent();
		}

		public override int getKeyCount()
		{
			return v_datas.size();
		}

		public override void getKeys( int iOffset,  String[] oKeys)
		{
			// Fills the whole array with consecutive indices that start at the offset; an offset
			// of 2 with three slots gives "2", "3" and "4".
			for(int i = 0; i < oKeys.Length; i++)
				oKeys[i] = java.lang.Integer.toString(i + iOffset);
		}

		public override int getColumnCount()
		{
			return 1;
		}
		
		public override String getColumnTitle( int iColumn)
		{
			if(iColumn == 0)
				return _table != null ? _table.getNLS("ColumnType", "Supported Type") : "Supported Type";
			else
				return "";
		}
		
		public override String getCell( String iKey,  int iColumn)
		{
			return (String)v_datas.elementAt(int.Parse(iKey));
		}

		public virtual void deleteRows( String[] selectedKeys)
		{
			int[] indexes = new int[selectedKeys.Length];
			for(int i = 0; i < selectedKeys.Length; i++)
				indexes[i] = int.Parse(selectedKeys[i]);
			// Rows are removed from the highest index down, so earlier removals do not shift later
			// ones. For example, the keys "1" and "3" sort to [1,3]; row 3 is removed first, then
			// row 1.
			Array.Sort(indexes);
			for(int i = indexes.Length - 1; i >= 0; i--)
				v_datas.removeElementAt(indexes[i]);
			refreshContent();
		}

		public static String getXMLDatas(Vector iList, String iSettingTag) {
			StringBuilder buf = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?><" + iSettingTag + ">");
			int num_LORDELORProperty = iList.size();
			
			for (int i = 0; i < num_LORDELORProperty; ++i) {
				string type = (string)iList.elementAt(i);
				// Each value is inserted into the attribute as it stands.
				buf.Append("<MimeType value=\"" + type + "\"/>");
			}
			buf.Append("</" + iSettingTag + ">");
			return (buf.ToString());
		}
		
		public virtual String getXMLDatas() { return getXMLDatas(v_datas, settingTag); }
		
		private CATTable _table;
		private Vector v_datas;
		private String settingTag;
	}
}
