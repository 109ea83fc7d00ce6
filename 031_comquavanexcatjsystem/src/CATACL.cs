using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem.catjsypo;

namespace com.quavanex.catjsystem
{
	/// <summary>
	/// An access control list: entries granting a privilege (a security token) to an identity of
	/// the PO, known by its ID. An identity may hold several privileges, each once.
	/// </summary>
	public partial class CATACL
	{
		private java.util.Vector _entries = new java.util.Vector();

		public CATACL()
		{
		}

		public virtual void add(CATSecurityID iID, CATSecurityToken iToken)
		{
			lock (_entries)
			{
				if (find(iID, iToken) < 0)
					_entries.addElement(new Entry(iID.getID(), iToken));
			}
		}

		public virtual void remove(CATSecurityID iID, CATSecurityToken iToken)
		{
			lock (_entries)
			{
				int index = find(iID, iToken);
				if (index >= 0)
					_entries.removeElementAt(index);
			}
		}

		/// <summary>
		/// The entries (CATACL.Entry) in the order they were added.
		/// </summary>
		public virtual java.util.Enumeration getEntries()
		{
			lock (_entries)
			{
				return ((java.util.Vector) _entries.clone()).elements();
			}
		}

		public virtual bool isAuthorized(CATSecurityID iID, CATSecurityToken iToken)
		{
			return iID != null && iToken != null && find(iID, iToken) >= 0;
		}

		private int find(CATSecurityID iID, CATSecurityToken iToken)
		{
			for (int i = 0; i < _entries.size(); i++)
			{
				Entry entry = (Entry) _entries.elementAt(i);
				if (entry._sid.Equals(iID.getID()) && entry._st == iToken)
					return i;
			}
			return -1;
		}

		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		/// <summary>
		/// "sid=token;sid=token".
		/// </summary>
		public override System.String ToString()
		{
			System.Text.StringBuilder text = new System.Text.StringBuilder();
			for (java.util.Enumeration e = getEntries(); e.hasMoreElements(); )
			{
				Entry entry = (Entry) e.nextElement();
				text.Append(text.Length > 0 ? ";" : "").Append(entry._sid).Append('=').Append(entry._st.getName());
			}
			return text.ToString();
		}

		/// <summary>
		/// A privilege of an identity: the identity's ID and the token.
		/// </summary>
		public class Entry
		{
			public System.String _sid;
			public CATSecurityToken _st;

			public Entry(System.String iSid, CATSecurityToken iToken)
			{
				_sid = iSid;
				_st = iToken;
			}
		}
	}
}
