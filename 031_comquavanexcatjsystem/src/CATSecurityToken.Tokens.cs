using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem
{
	public partial class CATSecurityToken
	{
		/// <summary>
		/// The file naming the tokens the portal offers, one name a line, under CATInstallPath;
		/// their labels are in the SecurityToken message catalog (the name with '_' for each blank).
		/// </summary>
		public const System.String TOKENS_FILE = "resources/security/SecurityTokens.txt";

		/// <summary>
		/// The tokens the portal of the session (the current one when null) offers, in the file's
		/// order.
		/// </summary>
		public static java.util.Enumeration getTokens(CATSession iSession)
		{
			CATSession session = (iSession != null) ? iSession : CATSession.getCurrentSession();
			java.util.Vector tokens = new java.util.Vector();
			java.io.File file = CATUtilities.searchFile(session.getEnv().getValue("CATInstallPath", null), TOKENS_FILE);
			if (file != null)
				foreach (System.String line in System.IO.File.ReadAllLines(file.getPath()))
					if (line.Trim().Length > 0 && !line.TrimStart().StartsWith("#", StringComparison.Ordinal))
						tokens.addElement(get(line.Trim()));
			return tokens.elements();
		}
	}
}
