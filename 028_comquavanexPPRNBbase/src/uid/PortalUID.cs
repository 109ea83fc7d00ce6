using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.PPRNBbase.uid
{
	/// <summary>
	/// The portal's identifier of an object: the adapter that serves it, the adapter's model
	/// ("default"), the object's id and its type. Its text form, kept e.g. as a workspace's id in
	/// the database, is "adapter/model/type/id".
	/// </summary>
	public partial class PortalUID
	{
		private System.String _adapter;
		private System.String _model;
		private System.String _id;
		private System.String _type;

		private PortalUID(System.String iAdapter, System.String iModel, System.String iID, System.String iType)
		{
			_adapter = iAdapter;
			_model = iModel;
			_id = iID;
			_type = iType;
		}

		public static PortalUID getPortalUID(System.String iAdapter, System.String iModel, System.String iID, System.String iType)
		{
			return new PortalUID(iAdapter, iModel, iID, iType);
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
			return _adapter + "/" + _model + "/" + _type + "/" + _id;
		}
	}
}
