using System;
using com.ms.vjsharp.cor;
using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.utils;
using com.quavanex.PPRNBregistry.services.adapter;
using com.quavanex.PPRNBregistry.services.viewer;
using com.quavanex.catjsystem;

namespace com.quavanex.PPRNPEWSImpl.driver.convertor
{
	public partial class DeclarativeFileTranslate3DService
	{
		/// <summary>
		/// A 3D document in the viewer's own format is opened from its download URL; another one
		/// by the message buildTranslateMessage makes for its kind, on the OS of the adapter's
		/// settings.
		/// </summary>
		public virtual string translate(PortalUID uid)
		{
			string os = "NONE";
			try
			{
				LORDELORSettingAdapter settings = LORDELORSettingAdapter.loadSettingAdapter("DeclarativeFile");
				if (settings.getOS() != null)
					os = settings.getOS().ToUpper();
			}
			catch (CATPPRAccessError e)
			{
				e.printStackTrace();
			}
			CATSession session = CATSession.getCurrentSession();
			UIDTranslateUtils01 tsu = new UIDTranslateUtils01((string) uid.extractParameters().get("Nickname"), uid.ToString(), uid.getType());
			if (LORDELORViewerServices.isViewerFormatNative(session, uid.getType()))
				tsu.initWithDefTypeUrl(buildUrl(session, uid));
			else
				buildTranslateMessage(tsu, os, LORDELORViewerServices.getViewerFormatType(session, uid.getType()), uid);
			_trace.println(getName() + " 3D " + uid);
			return tsu.getXMLStream();
		}
	}
}
