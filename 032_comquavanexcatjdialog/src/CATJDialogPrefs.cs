using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// The user's preferences of the dialog toolkit, kept in the setting repository
	/// "CATJDialogPrefs": how a table cell too long for its column shows (CellTruncatePolicy),
	/// when toolbars show (ToolbarDisplayPolicy) and when tables' toolbars show
	/// (TableToolbarDisplayPolicy), each a policy number; the policies' names are in the
	/// CATJDialogPrefs message catalog.
	/// </summary>
	public class CATJDialogPrefs
	{
		public const System.String REPOSITORY = "CATJDialogPrefs";

		public static int getCellTruncatePolicy(CATSetting iSetting)
		{
			return iSetting.getInt(REPOSITORY, "CellTruncatePolicy", 0);
		}

		public static void setCellTruncatePolicy(CATSetting iSetting, int iPolicy)
		{
			iSetting.setAttribute(REPOSITORY, "CellTruncatePolicy", new java.lang.Integer(iPolicy), 0);
		}

		public static int getToolbarDisplayPolicy(CATSetting iSetting)
		{
			return iSetting.getInt(REPOSITORY, "ToolbarDisplayPolicy", 0);
		}

		public static void setToolbarDisplayPolicy(CATSetting iSetting, int iPolicy)
		{
			iSetting.setAttribute(REPOSITORY, "ToolbarDisplayPolicy", new java.lang.Integer(iPolicy), 0);
		}

		public static int getTableToolbarDisplayPolicy(CATSetting iSetting)
		{
			return iSetting.getInt(REPOSITORY, "TableToolbarDisplayPolicy", 0);
		}

		public static void setTableToolbarDisplayPolicy(CATSetting iSetting, int iPolicy)
		{
			iSetting.setAttribute(REPOSITORY, "TableToolbarDisplayPolicy", new java.lang.Integer(iPolicy), 0);
		}

		public static System.String getCellTruncatePolicyNls(int iPolicy, CATSession iSession)
		{
			return iSession.getMessageCatalog().get(REPOSITORY, "CellTruncatePolicy." + iPolicy);
		}

		public static System.String getToolbarPolicyNls(int iPolicy, CATSession iSession)
		{
			return iSession.getMessageCatalog().get(REPOSITORY, "ToolbarPolicy." + iPolicy);
		}
	}
}
