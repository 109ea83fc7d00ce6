using System;
using com.quavanex.catjdialog;

namespace com.quavanex.catjsystem.catjsyadmin
{
	/// <summary>
	/// This class is used to store all setup information for the JAIE administration.
	/// </summary>
	public class CATJavaPluginConfig : Object
	{
		/// <summary>
		/// Name of the settings repository these plug-in administration settings are stored in.
		/// </summary>
		public const String SETTING_REPO_NAME = "LORDELORNavigator";

		#region data member

		/// <summary>
		/// Installer locations entered for Internet Explorer and Mozilla; the options panel
		/// follows.
		/// </summary>
		public CATTextField _installerIElocation;
		public CATTextField _installerMozillaLocation;
		public CATOptionPanel _Option;

		#endregion
	}
}
