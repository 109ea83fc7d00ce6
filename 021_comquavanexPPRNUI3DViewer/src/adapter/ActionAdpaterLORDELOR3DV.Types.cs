using System;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.PPRNUI3DViewer.adapter.settings;

namespace com.quavanex.PPRNUI3DViewer.adapter
{
	/// <summary>
	/// The other half of the external viewer's action adapter: its trace, and the types it
	/// offers the action on, those of the open command's settings (LORDELOROpenDocSettings) of
	/// the session's user.
	/// </summary>
	public partial class ActionAdpaterLORDELOR3DV
	{
		static ActionAdpaterLORDELOR3DV()
		{
			COMPONENT_NAME = "ActionAdpaterLORDELOR3DV";
			_trace = CATMonitorManager.getMonitor(COMPONENT_NAME);
		}

		/// <summary>
		/// Whether the type (an extension, whatever its case) is one of the open command's.
		/// </summary>
		public virtual bool isAuthorizedType(String iExtension)
		{
			if (iExtension == null)
				return false;
			CATXMLNode datas = CATXMLNode.createNode(new java.io.StringReader(new LORDELOROpenDocSettings().readDatas(CATSession.getCurrentSession())));
			for (java.util.Enumeration e = datas.getChildren(); e.hasMoreElements(); )
			{
				Object type = e.nextElement();
				if (type is CATXMLNode && iExtension.Equals(((CATXMLNode) type).getAttr("value", ""), StringComparison.OrdinalIgnoreCase))
					return true;
			}
			return false;
		}
	}
}
