using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// The items of a menu: getItems(null, context) gives the top level; a sub-menu's items come from getItems(its command, context). The item "$$$separator$$$" is a separator.
	/// </summary>
	[JavaInterface]
	public interface CATMenuModel
	{
		java.util.Enumeration getItems(System.String iCommand, System.Object iContext);
		System.String getItemLabel(System.String iCommand, System.Object iContext);
		System.String getItemIcon(System.String iCommand, System.Object iContext);
		bool isSubMenu(System.String iCommand, System.Object iContext);
		bool isCheckBox(System.String iCommand, System.Object iContext);
		bool isChecked(System.String iCommand, System.Object iContext);
	}
}
