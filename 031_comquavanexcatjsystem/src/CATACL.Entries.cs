using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem.catjsypo;

namespace com.quavanex.catjsystem
{
	public partial class CATACL
	{
		/// <summary>
		/// Takes the token from the id.
		/// </summary>
		public virtual void remove(CATSecurityID iID, CATSecurityToken iToken)
		{
			for (int i = 0; iID != null && i < _entries.size(); i++)
			{
				Entry entry = (Entry) _entries.elementAt(i);
				if (entry._sid.Equals(iID.getID()) && entry._st == iToken)
				{
					_entries.removeElementAt(i);
					return;
				}
			}
		}

		/// <summary>
		/// The entries (CATACL.Entry) in the order they were given.
		/// </summary>
		public virtual java.util.Enumeration getEntries()
		{
			return ((java.util.Vector) _entries.clone()).elements();
		}
	}
}
