using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem
{
	/// <summary>
	/// A privilege an ACL grants, known by its name. The tokens of the portal are those named in
	/// resources/security/SecurityTokens.txt (one name a line) under CATInstallPath; their labels
	/// are in the SecurityToken message catalog, keyed by the name with '_' for each blank.
	/// </summary>
	public partial class CATSecurityToken
	{
		public const System.String TOKENS_FILE = "resources/security/SecurityTokens.txt";

		private static java.util.Hashtable _tokens = new java.util.Hashtable();

		private System.String _name;

		private CATSecurityToken(System.String iName)
		{
			_name = iName;
		}

		public virtual System.String getName()
		{
			return _name;
		}

		/// <summary>
		/// The token of that name; null when the portal has no such token.
		/// </summary>
		public static CATSecurityToken get(System.String iName)
		{
			return (iName != null) ? (CATSecurityToken) load(CATSession.getCurrentSession()).get(iName) : null;
		}

		/// <summary>
		/// The tokens of the session's portal (the current session when null), in the file's order.
		/// </summary>
		public static java.util.Enumeration getTokens(CATSession iSession)
		{
			java.util.Vector tokens = (java.util.Vector) load(iSession != null ? iSession : CATSession.getCurrentSession()).get("");
			return ((java.util.Vector) tokens.clone()).elements();
		}

		/// <summary>
		/// The tokens of the file found under the session's install path, by name; "" gives them in
		/// order. A token keeps its identity for as long as the program runs.
		/// </summary>
		private static java.util.Hashtable load(CATSession iSession)
		{
			System.String installPath = iSession.getEnv().getValue("CATInstallPath", null);
			lock (_tokens)
			{
				java.io.File file = CATUtilities.searchFile(installPath, TOKENS_FILE);
				System.String key = (file != null) ? file.getAbsolutePath() + "@" + file.lastModified() : "";
				java.util.Hashtable tokens = (java.util.Hashtable) _tokens.get(key);
				if (tokens != null)
					return tokens;
				tokens = new java.util.Hashtable();
				java.util.Vector order = new java.util.Vector();
				tokens.put("", order);
				if (file != null)
					foreach (System.String line in System.IO.File.ReadAllLines(file.getPath()))
					{
						System.String name = line.Trim();
						if (name.Length == 0 || name.StartsWith("#", StringComparison.Ordinal) || tokens.get(name) != null)
							continue;
						CATSecurityToken token = (CATSecurityToken) _tokens.get("#" + name);
						if (token == null)
						{
							token = new CATSecurityToken(name);
							_tokens.put("#" + name, token);
						}
						tokens.put(name, token);
						order.addElement(token);
					}
				_tokens.put(key, tokens);
				return tokens;
			}
		}

		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		public override System.String ToString()
		{
			return _name;
		}
	}
}
