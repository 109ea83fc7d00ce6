using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;

namespace com.quavanex.catjdialog.catjdgworkplace
{
	/// <summary>
	/// A workplace of the portal, described by resources/workplace/&lt;file&gt;.XMLWkp:
	/// &lt;Workplace name="Admin" title="Administration" help="..."&gt; &lt;Page command="CATJadEnvList"
	/// title="Environments"/&gt; ... &lt;/Workplace&gt;: its pages are dialog commands. ShowFlg tells
	/// whether the builder generates it.
	/// </summary>
	public class CATWorkplaceProfile
	{
		public bool ShowFlg = true;

		private System.String _name;
		private System.String _title;
		private System.String _help;
		private java.util.Vector _pages = new java.util.Vector();

		public CATWorkplaceProfile(CATXMLNode iNode)
		{
			_name = iNode.getAttr("name", "");
			_title = iNode.getAttr("title", _name);
			_help = iNode.getAttr("help", "");
			for (java.util.Enumeration e = iNode.getChildren(); e.hasMoreElements(); )
			{
				CATXMLNode page = e.nextElement() as CATXMLNode;
				if (page != null && page.tagIs("Page"))
					_pages.addElement(new System.String[] { page.getAttr("command", ""), page.getAttr("title", page.getAttr("command", "")) });
			}
		}

		/// <summary>
		/// 0 its title, else its name (the one its generated files take).
		/// </summary>
		public virtual System.String getName(int iKind)
		{
			return (iKind == 0) ? _title : _name;
		}

		public virtual System.String getLongHelp()
		{
			return _help;
		}

		/// <summary>
		/// Its pages, each {command, title}.
		/// </summary>
		public virtual System.String[][] getPages()
		{
			System.String[][] pages = new System.String[_pages.size()][];
			_pages.copyInto(pages);
			return pages;
		}

		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
