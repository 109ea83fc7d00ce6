using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// The server "CATJdgCmdDesc" of an environment: describes the dialog commands, the
	/// definitions resources/dialog/&lt;Name&gt;.XMLDlg. A command whose root says
	/// option="Category/Option" (admin="true" for administrators only, icon="...") is an option
	/// of the options dialog, in a tree of categories known by path ("/Category",
	/// "/Category/Option"; null is the top). A category's label is the message
	/// "Category.&lt;name&gt;" of the CATJadOptions catalog, when there is one.
	/// </summary>
	public class CATCommandDescriptionServer
	{
		private CATEnvironment _env;
		private java.util.Hashtable _options;
		private java.util.Vector _paths;

		public CATCommandDescriptionServer(CATEnvironment iEnv)
		{
			_env = iEnv;
		}

		/// <summary>
		/// The options of the definitions, by path, read once.
		/// </summary>
		private java.util.Hashtable getTree(CATSession iSession)
		{
			lock (this)
			{
				if (_options != null)
					return _options;
				_options = new java.util.Hashtable();
				_paths = new java.util.Vector();
				OptionInfo top = new OptionInfo();
				top._catName = "Options";
				_options.put("", top);
				java.io.File[] files = CATUtilities.searchFiles(iSession.getEnv().getValue("CATInstallPath", null), CATDialogDefinition.FOLDER, CATDialogDefinition.EXTENSION);
				for (int i = 0; i < files.Length; i++)
				{
					CATXMLNode root;
					try
					{
						root = CATXMLNode.createNode(files[i]);
					}
					catch (System.Exception)
					{
						continue;
					}
					System.String option = root.getAttr("option", null);
					if (option == null)
						continue;
					System.String name = files[i].getName();
					System.String path = "";
					java.util.StringTokenizer st = new java.util.StringTokenizer(option, "/");
					while (st.hasMoreTokens())
					{
						System.String part = st.nextToken();
						System.String parent = path;
						path = path + "/" + part;
						OptionInfo info = (OptionInfo) _options.get(path);
						if (info == null)
						{
							info = new OptionInfo();
							info._catName = part;
							_options.put(path, info);
							_paths.addElement(path);
							((OptionInfo) _options.get(parent))._children.addElement(path);
						}
						if (!st.hasMoreTokens())
						{
							info._commandname = name.Substring(0, name.Length - CATDialogDefinition.EXTENSION.Length);
							info._icon = root.getAttr("icon", null);
							info._admin = "true".Equals(root.getAttr("admin", null));
						}
					}
				}
				return _options;
			}
		}

		/// <summary>
		/// The option or category of that path; null when there is none.
		/// </summary>
		public virtual OptionInfo getOptions(CATSession iSession, System.String iPath)
		{
			return (OptionInfo) getTree(iSession).get(iPath != null ? iPath : "");
		}

		public virtual bool hasChildren(CATSession iSession, System.String iPath)
		{
			OptionInfo info = getOptions(iSession, iPath);
			return info != null && !info._children.isEmpty();
		}

		/// <summary>
		/// The options and categories under that path; those for administrators only when iAdmin.
		/// </summary>
		public virtual OptionInfo[] getChildOptions(CATSession iSession, System.String iPath, bool iAdmin)
		{
			OptionInfo info = getOptions(iSession, iPath);
			if (info == null)
				return null;
			java.util.Vector children = new java.util.Vector();
			for (int i = 0; i < info._children.size(); i++)
			{
				OptionInfo child = (OptionInfo) getTree(iSession).get(info._children.elementAt(i));
				if (iAdmin || !child.isAdminOnly(getTree(iSession)))
					children.addElement(child);
			}
			OptionInfo[] result = new OptionInfo[children.size()];
			children.copyInto(result);
			return result;
		}

		public virtual System.String getCategoryLabel(CATSession iSession, System.String iPath)
		{
			OptionInfo info = getOptions(iSession, iPath);
			if (info == null)
				return null;
			return iSession.getMessageCatalog().getCatalog("CATJadOptions").getProperty("Category." + info._catName);
		}

		/// <summary>
		/// The path of the option of that command; null when the command is no option.
		/// </summary>
		public virtual System.String getPathFromName(CATSession iSession, System.String iName)
		{
			java.util.Hashtable tree = getTree(iSession);
			for (int i = 0; i < _paths.size(); i++)
				if (iName != null && iName.Equals(((OptionInfo) tree.get(_paths.elementAt(i)))._commandname))
					return (System.String) _paths.elementAt(i);
			return null;
		}

		public virtual bool isOptionAdmin(CATSession iSession, System.String iName)
		{
			System.String path = getPathFromName(iSession, iName);
			return path != null && getOptions(iSession, path)._admin;
		}

		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}

		/// <summary>
		/// An option (its command) or a category of options.
		/// </summary>
		public class OptionInfo
		{
			public System.String _catName;
			public System.String _commandname;
			public System.String _icon;
			public bool _admin;
			internal java.util.Vector _children = new java.util.Vector();

			/// <summary>
			/// An option for administrators, or a category holding only such options.
			/// </summary>
			internal bool isAdminOnly(java.util.Hashtable iTree)
			{
				if (_commandname != null)
					return _admin;
				for (int i = 0; i < _children.size(); i++)
					if (!((OptionInfo) iTree.get(_children.elementAt(i))).isAdminOnly(iTree))
						return false;
				return true;
			}
		}
	}
}
