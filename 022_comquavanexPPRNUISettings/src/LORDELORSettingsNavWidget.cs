/*
 * Builds a tabbed settings panel from the ".settings" files found under the install path. onCreate
 * adds one tab for each file that has an XMLDlg property, records which dialog belongs to each
 * tab, and builds a frame only for the first tab. onChangeTab then builds each other tab's frame
 * the first time that tab is selected, caches it, and swaps visibility. onCreate must run first,
 * because onChangeTab reads both maps without checking for null.
 */
using System;
using com.quavanex.PPRNBbase.resource;
using com.quavanex.PPRNBregistry.action.interfaces;
using com.quavanex.PPRNBregistry.dialog;
using com.quavanex.catjdialog;
using GC = com.quavanex.catjdialog.GC;
using com.quavanex.catjsystem;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.quavanex.PPRNUISettings
{
	public class LORDELORSettingsNavWidget : LORDELORWidgetDialog
	{
		public CATTabPage settingsTab;
		private CATFrame currentFrame;
		private String[] list_file;
		/// <summary>
		/// Maps each displayed tab name to the frame built for it, filled lazily.
		/// </summary>
		private java.util.Hashtable list_frame;
		/// <summary>
		/// Maps each displayed tab name to the XMLDlg value from its settings file.
		/// </summary>
		private java.util.Hashtable list_xmldlg;

		public LORDELORSettingsNavWidget(CATDialog iParent, String iName) :
			base(iParent, iName, "LORDELORSettingsNavWidget")
		{
			currentFrame = null;
			list_file = null;
			list_frame = null;
			list_xmldlg = null;
		}

		public override String getCtrlName()
		{
			return "SettingsNavWidget";
		}

		public override ActionDescription[] getSupportedActions()
		{
			return null;
		}

		public LORDELORSettingsNavWidget()
		{
			currentFrame = null;
			list_file = null;
			list_frame = null;
			list_xmldlg = null;
		}

		public virtual void onChangeTab(CATDialog iSource, CATNotification iNotification, Object iData)
		{
			// A non-null result means this tab was visited before, so its cached frame is reused
			// rather than instantiated again.
			CATFrame frame = (CATFrame) list_frame.get(settingsTab.getSelection());

			if (frame != null) {
				if (currentFrame != null)
					currentFrame.setVisibility(false);

				frame.setVisibility(true);
				currentFrame = frame;
			} else {
				if (currentFrame != null)
					currentFrame.setVisibility(false);

				// On the first visit, the previous frame is hidden and a new frame is built from
				// the XMLDlg mapped to the selected tab.
				frame = new CATFrame(settingsTab, settingsTab.getSelection());

				CATDialog dialog = frame.instanciate((String) list_xmldlg.get(settingsTab.getSelection()), settingsTab.getSelection());
				frame.setConstraints(dialog, new GC(0, 0, 1, 1, 4, 3));
				currentFrame = frame;
				// Caching here makes the next selection of this tab take the reuse branch.
				list_frame.put(settingsTab.getSelection(), frame);
			}
		}

		public override void onCreate(CATDialog iSource, CATNotification iNotification, Object iData)
		{
			// The returned names are treated as base names, since ".settings" is appended again
			// when each file is loaded.
			list_file = CATUtilities.searchFileNames(iSource.getSession().getEnv().getValue("CATInstallPath", null), "resources/pprnavigator/settings", ".settings");
			if (list_file != null) {
				String firstTab = null;
				list_frame = new java.util.Hashtable(list_file.Length);
				list_xmldlg = new java.util.Hashtable(list_file.Length);

				String separator = java.lang.System.getProperty("file.separator");

				for (int i = 0; i < list_file.Length; i++) {
					try {
						JExtProperties properties = new JExtProperties(new java.lang.StringBuffer().append("pprnavigator" + separator + "settings" + separator + list_file[i] + ".settings").ToString(), null);
						String xmlDlg = properties.getProperty("XMLDlg");
						if (xmlDlg != null) {
							// The file name serves as both the NLS key and the fallback label.
							String tabName = getNLS(list_file[i], list_file[i]);

							settingsTab.addTab(tabName);

							list_xmldlg.put(tabName, xmlDlg);

							// Only index 0 seeds the first tab, so if that file has no XMLDlg or
							// fails to load, no frame is built here.
							if (i == 0)
								firstTab = tabName;
						} else
							java.lang.System.@out.println(new java.lang.StringBuffer().append(list_file[i] + ".settings TabPage is null").ToString());
					} catch (java.io.IOException ioException) {
						ioException.printStackTrace();
					}
				}

				if (firstTab != null) {
					CATFrame frame = new CATFrame(settingsTab, firstTab);
					CATDialog dialog = frame.instanciate((String) list_xmldlg.get(firstTab), firstTab);

					frame.setConstraints(dialog, new GC(0, 0, 1, 1, 4, 3));

					currentFrame = frame;
					list_frame.put(firstTab, frame);
				}
			}
		}
		[JavaFlags(4227076)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override Object MemberwiseClone() {
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
