/*
 * Settings dialog for the list of document types (PDF, XLS, DOC, PPT, HTML, GIF and TXT by
 * default), kept in the OpenCMDMTSettings repository under the OpenCMDMT value. Editing, saving
 * and undo are inherited from LORDELORCtrlViewerSettings, which calls these three overrides.
 */
using System;
using com.quavanex.catjsystem;
using com.quavanex.catjdialog;
using com.quavanex.PPRNUI3DViewer.settings.controller;

namespace com.quavanex.PPRNUI3DViewer.adapter.settings
{	
public	class LORDELOROpenDocSettings:LORDELORCtrlViewerSettings
	{
		/// <summary>
		/// Builds the dialog from the LORDELOROpenCMDSettings description.
		/// </summary>
		public LORDELOROpenDocSettings(CATDialog	iParent,String	iName):base(iParent,iName,"LORDELOROpenCMDSettings")
		{
		}
	
		public LORDELOROpenDocSettings():base() {
		}
		
		public override String getSettingsName()
		{
			return("OpenCMDMTSettings");
		} 
	
		public override String getDefaultSettings(CATSession iSession)
		{
			// Returned when the user has saved nothing, and by the toolbar's default command.
			return 
				"<?xml version=\"1.0\" encoding=\"UTF-8\"?><OpenCMDMT><MimeType value=\"PDF\"/><MimeType value=\"XLS\"/><MimeType value=\"DOC\"/><MimeType value=\"PPT\"/><MimeType value=\"HTML\"/><MimeType value=\"GIF\"/><MimeType value=\"TXT\"/></OpenCMDMT>"; 		
		}
		
		public override String getSettingsTag()
		{
			return "OpenCMDMT";
		}	
	}
}
