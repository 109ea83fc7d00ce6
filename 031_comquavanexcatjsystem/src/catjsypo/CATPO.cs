using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem.catjsyenv;

namespace com.quavanex.catjsystem.catjsypo
{
	/// <summary>
	/// The people and organization (PO) of the portal: its users and groups, read from a plain
	/// XML file, resources/po/po.xml under CATInstallPath:
	/// &lt;PO&gt; &lt;User id="user:jdoe" login="jdoe" name="John Doe" mail="jdoe@example.com"/&gt;
	/// &lt;Group id="Designers" name="Designers"&gt; &lt;Member login="jdoe"/&gt; &lt;/Group&gt; &lt;/PO&gt;.
	/// In ODT mode (switchODTMode) it reads the ODT's own PO file instead.
	/// </summary>
	public class CATPO
	{
		public const System.String PO_FILE = "resources/po/po.xml";

		private java.util.Vector _users = new java.util.Vector();
		private java.util.Vector _groups = new java.util.Vector();

		public CATPO(CATEnvironment iEnv)
		{
			java.io.File file = CATUtilities.searchFile(iEnv.getValue("CATInstallPath", null), PO_FILE);
			if (file != null)
				load(file);
		}

		private void load(java.io.File iFile)
		{
			lock (this)
			{
				java.util.Vector users = new java.util.Vector();
				java.util.Vector groups = new java.util.Vector();
				CATXMLNode root = CATXMLNode.createNode(iFile);
				for (java.util.Enumeration e = root.getChildren(); e.hasMoreElements(); )
				{
					CATXMLNode node = e.nextElement() as CATXMLNode;
					if (node != null && node.tagIs("User"))
						users.addElement(new User(node.getAttr("id", null), node.getAttr("login", null), node.getAttr("name", null), node.getAttr("mail", null)));
				}
				for (java.util.Enumeration e = root.getChildren(); e.hasMoreElements(); )
				{
					CATXMLNode node = e.nextElement() as CATXMLNode;
					if (node == null || !node.tagIs("Group"))
						continue;
					Group group = new Group(node.getAttr("id", null), node.getAttr("name", null));
					for (java.util.Enumeration m = node.getChildren(); m.hasMoreElements(); )
					{
						CATXMLNode member = m.nextElement() as CATXMLNode;
						if (member != null && member.tagIs("Member"))
							group._logins.addElement(member.getAttr("login", ""));
					}
					groups.addElement(group);
				}
				_users = users;
				_groups = groups;
			}
		}

		public virtual CATIUser getUserFromID(System.String iID)
		{
			for (int i = 0; i < _users.size(); i++)
				if (((User) _users.elementAt(i))._id.Equals(iID))
					return (CATIUser) _users.elementAt(i);
			return null;
		}

		public virtual CATIUser getUserFromLogin(System.String iLogin)
		{
			for (int i = 0; i < _users.size(); i++)
				if (((User) _users.elementAt(i))._login.Equals(iLogin))
					return (CATIUser) _users.elementAt(i);
			return null;
		}

		/// <summary>
		/// The groups (CATIGroup) of the PO.
		/// </summary>
		public virtual java.util.Enumeration getGroups()
		{
			return ((java.util.Vector) _groups.clone()).elements();
		}

		/// <summary>
		/// ODT mode: the users and groups come from that PO file from now on (the one an ODT
		/// copies to $ADL_ODT_TMP/po.xml); a file that does not exist leaves the PO as it is.
		/// </summary>
		public virtual void switchODTMode(System.String iFile, CATEnvironment iEnv)
		{
			java.io.File file = new java.io.File(iFile);
			if (file.isFile())
				load(file);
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

		private class User : CATIUser
		{
			internal System.String _id;
			internal System.String _login;
			private System.String _name;
			private System.String _mail;

			public User(System.String iID, System.String iLogin, System.String iName, System.String iMail)
			{
				_id = (iID != null) ? iID : "";
				_login = (iLogin != null) ? iLogin : "";
				_name = (iName != null) ? iName : _login;
				_mail = iMail;
			}

			public virtual System.String getID() { return _id; }
			public virtual System.String getName() { return _name; }
			public virtual System.String getLogin() { return _login; }
			public virtual System.String getMail() { return _mail; }
		}

		private class Group : CATIGroup
		{
			private System.String _id;
			private System.String _name;
			internal java.util.Vector _logins = new java.util.Vector();

			public Group(System.String iID, System.String iName)
			{
				_id = (iID != null) ? iID : "";
				_name = (iName != null) ? iName : _id;
			}

			public virtual System.String getID() { return _id; }
			public virtual System.String getName() { return _name; }

			public virtual bool isMember(CATIUser iUser)
			{
				return iUser != null && _logins.contains(iUser.getLogin());
			}
		}
	}
}
