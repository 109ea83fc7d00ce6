using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.PPRNUIPsn.model
{
	/// <summary>
	/// A widget that offers commands to its graph's menus: each command by its ID, with the class
	/// that runs it, whether it toggles, its icon and its label.
	/// </summary>
	[JavaInterface]
	public interface CATGraphMenuProvider
	{
		bool addCommand(System.String cmdID, System.String classID, bool toggle, System.String icon, System.String tagName);
		java.util.Hashtable getCommands();
	}
}
