/*
 * Defines the 3D viewer settings page, giving it a settings name, an XML root tag and default
 * content. The default content is the list of supported default extensions, written as MimeType
 * elements under the "_3DViewerMT" tag.
 */
using System;
using java.util;
using com.quavanex.PPRNBregistry.services.viewer;
using com.quavanex.PPRNUI3DViewer.settings.controller;
using com.quavanex.PPRNUI3DViewer.settings.model;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;

namespace com.quavanex.PPRNUI3DViewer.settings
{
	public class LORDELOR3DViewerSettings : LORDELORCtrlViewerSettings
	{
		public LORDELOR3DViewerSettings( CATDialog iParent, String iName) : base(iParent, iName, "LORDELOR3DViewerSettings")
		{
		}

        public LORDELOR3DViewerSettings()
        {

        }
        public override String getSettingsName()
		{
			return "3DViewerMTSettings";
		}

		/// <summary>
		/// The iSession argument is not used; the current session supplies the default extensions.
		/// The resulting XML has one MimeType value element for each extension, wrapped in the
		/// settings tag.
		/// </summary>
		public override String getDefaultSettings(CATSession iSession) {
            Vector property = new Vector();
            LORDELORViewerServices.addDefaultSupportedExtensions(CATSession.getCurrentSession(), 
                property, 5, true);
            return (LORDELOR3DViewerSettingsModel.getXMLDatas(property, getSettingsTag()));
        }
		public override String getSettingsTag()
		{
			return "_3DViewerMT";
		}
	}
}
