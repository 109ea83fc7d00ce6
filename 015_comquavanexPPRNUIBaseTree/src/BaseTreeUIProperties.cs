using System;
using com.ms.vjsharp.cor;
using com.quavanex.PPRNBJdialog;

namespace com.quavanex.PPRNUIBaseTree
{
	/// <summary>
	/// The properties of the base tree, resources/pprnavigator/BaseTreeUI.properties: its
	/// "RootList", the identifiers of its roots.
	/// </summary>
	public class BaseTreeUIProperties : UIProperties
	{
		private static BaseTreeUIProperties _properties;

		private BaseTreeUIProperties() : base("pprnavigator/BaseTreeUI.properties")
		{
		}

		public static BaseTreeUIProperties updateBaseTreeUIProperties()
		{
			lock (typeof(BaseTreeUIProperties))
			{
				if (_properties == null)
					_properties = new BaseTreeUIProperties();
				return _properties;
			}
		}
	}
}
