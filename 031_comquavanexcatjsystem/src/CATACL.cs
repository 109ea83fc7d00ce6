using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem.catjsypo;

namespace com.quavanex.catjsystem
{
	/// <summary>
	/// An access control list: entries each giving one security token to one user or group id.
	/// Its stream form, kept in databases, is UTF-8 text, one "id;token name" line an entry.
	/// </summary>
	public partial class CATACL
	{
		private java.util.Vector _entries = new java.util.Vector();

		public class Entry
		{
			public System.String _sid;
			public CATSecurityToken _st;

			public Entry(System.String iSid, CATSecurityToken iSt)
			{
				_sid = iSid;
				_st = iSt;
			}
		}

		public CATACL()
		{
		}

		/// <summary>
		/// Gives the token to the id; an entry already there is not added twice.
		/// </summary>
		public virtual void add(CATSecurityID iID, CATSecurityToken iToken)
		{
			if (!isAuthorized(iID, iToken))
				_entries.addElement(new Entry(iID.getID(), iToken));
		}

		/// <summary>
		/// True when an entry gives the token to this id.
		/// </summary>
		public virtual bool isAuthorized(CATSecurityID iID, CATSecurityToken iToken)
		{
			if (iID == null)
				return false;
			for (int i = 0; i < _entries.size(); i++)
			{
				Entry entry = (Entry) _entries.elementAt(i);
				if (entry._sid.Equals(iID.getID()) && entry._st == iToken)
					return true;
			}
			return false;
		}

		[JavaThrownExceptions("1;java/io/IOException;")]
		public virtual void stream(java.io.OutputStream iOutput)
		{
			java.lang.StringBuffer text = new java.lang.StringBuffer();
			for (int i = 0; i < _entries.size(); i++)
			{
				Entry entry = (Entry) _entries.elementAt(i);
				text.append(entry._sid).append(';').append(entry._st.getName()).append('\n');
			}
			iOutput.write(com.ms.vjsharp.lang.StringImpl.getBytes(text.ToString(), "UTF-8"));
		}

		/// <summary>
		/// Replaces the entries by those of the stream.
		/// </summary>
		[JavaThrownExceptions("1;java/io/IOException;")]
		public virtual void unstream(java.io.InputStream iInput)
		{
			java.io.ByteArrayOutputStream bytes = new java.io.ByteArrayOutputStream();
			sbyte[] buffer = new sbyte[4096];
			int n;
			while ((n = iInput.read(buffer)) > 0)
				bytes.write(buffer, 0, n);
			_entries.removeAllElements();
			java.util.StringTokenizer lines = new java.util.StringTokenizer(bytes.toString("UTF-8"), "\n");
			while (lines.hasMoreTokens())
			{
				System.String line = lines.nextToken();
				int separator = line.IndexOf(';');
				if (separator > 0)
					_entries.addElement(new Entry(line.Substring(0, separator), CATSecurityToken.get(line.Substring(separator + 1))));
			}
		}

		[JavaFlags(4227076)]
		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
