using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.PPRNBbase.uid;

namespace com.quavanex.PPRNBbase.interfaces.implementation
{
	/// <summary>
	/// The base of the models that open the documents of an adapter: the adapter, and whether a
	/// document is opened by its URL (by default) or by its bytes.
	/// </summary>
	public abstract class LORDELORDocumentFileOpen : LORDELORDocumentFileOpenIF
	{
		public static CATIMonitor _trace = CATMonitorManager.getMonitor("LORDELORDocumentFileOpen");

		private System.String _adapter;

		public virtual void setAdapter(System.String iAdapter)
		{
			_adapter = iAdapter;
		}

		public virtual System.String getAdapter()
		{
			return _adapter;
		}

		public virtual bool useURL(CATSession iSession, PortalUID iUid)
		{
			return true;
		}

		public abstract System.String getDocumentURL(CATSession iSession, PortalUID iUid);

		public abstract sbyte[] getDocumentStream(CATSession iSession, PortalUID iUid, System.String iFormat);

		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
