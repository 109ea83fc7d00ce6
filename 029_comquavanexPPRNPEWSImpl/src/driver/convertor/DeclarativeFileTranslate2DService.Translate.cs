using System;
using com.ms.vjsharp.cor;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.utils;
using com.quavanex.catjsystem;

namespace com.quavanex.PPRNPEWSImpl.driver.convertor
{
	public partial class DeclarativeFileTranslate2DService
	{
		/// <summary>
		/// A 2D document is opened as it is: the message gives its download URL of the portal.
		/// </summary>
		public virtual string translate(PortalUID uid)
		{
			java.util.Hashtable parameters = uid.extractParameters();
			UIDTranslateUtils01 tsu = new UIDTranslateUtils01((string) parameters.get("Nickname"), uid.ToString(), uid.getType());
			tsu.initWithDefTypeUrl(DeclarativeFileTranslate3DService.buildUrl(CATSession.getCurrentSession(), uid));
			_trace.println(getName() + " 2D " + uid);
			return tsu.getXMLStream();
		}
	}
}
