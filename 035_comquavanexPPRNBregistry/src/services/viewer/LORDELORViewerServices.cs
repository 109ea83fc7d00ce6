using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;

namespace com.quavanex.PPRNBregistry.services.viewer
{
	/// <summary>
	/// What the viewers open: the types of the 2D and the 3D viewer (the lists of
	/// PPRNBbase.settings.SettingsDef), CATProduct assemblies as DMU documents, and the 3D viewer's
	/// own format (cgr), which it reads as it is. The user's list of the 3D viewer is the value
	/// "_3DViewerMT" of the settings repository "3DViewerMTSettings" (the 3D viewer's settings).
	/// </summary>
	public class LORDELORViewerServices
	{
		public const int FORMAT_3D = 1;
		public const int FORMAT_2D = 2;
		public const int FORMAT_DMU = 4;

		/// <summary>
		/// The values of the MimeType entries of a list (read as text: the 2D list's root tag,
		/// "2DViewerMT", is no XML name).
		/// </summary>
		private static java.util.Vector get(System.String iSettings)
		{
			java.util.Vector types = new java.util.Vector();
			foreach (System.Text.RegularExpressions.Match match in System.Text.RegularExpressions.Regex.Matches(iSettings, "<MimeType value=\"([^\"]*)\""))
				types.addElement(match.Groups[1].Value.ToUpper());
			return types;
		}

		/// <summary>
		/// The kind of the type for the viewers (FORMAT_2D, FORMAT_3D, FORMAT_DMU bits); 0 when no
		/// viewer opens it.
		/// </summary>
		public static int getViewerFormatType(CATSession iSession, System.String iType)
		{
			System.String type = (iType != null) ? iType.ToUpper() : "";
			int format = get(com.quavanex.PPRNBbase.settings.SettingsDef.default3DViewerSettings).contains(type) ? FORMAT_3D : 0;
			if (get(com.quavanex.PPRNBbase.settings.SettingsDef.default2DViewerSettings).contains(type))
				format |= FORMAT_2D;
			if (type.Equals("CATPRODUCT"))
				format |= FORMAT_DMU;
			return format;
		}

		/// <summary>
		/// Adds to the list the types the viewers of those formats (FORMAT_3D, FORMAT_2D,
		/// FORMAT_DMU bits) open by default; with iUnique, only those not in the list yet.
		/// </summary>
		public static void addDefaultSupportedExtensions(CATSession iSession, java.util.Vector ioExtensions, int iFormats, bool iUnique)
		{
			java.util.Vector types = new java.util.Vector();
			if ((iFormats & FORMAT_3D) != 0)
				types.addAll(get(com.quavanex.PPRNBbase.settings.SettingsDef.default3DViewerSettings));
			if ((iFormats & FORMAT_2D) != 0)
				types.addAll(get(com.quavanex.PPRNBbase.settings.SettingsDef.default2DViewerSettings));
			if ((iFormats & FORMAT_DMU) != 0)
				types.addElement("CATPRODUCT");
			for (int i = 0; i < types.size(); i++)
				if (!iUnique || !ioExtensions.contains(types.elementAt(i)))
					ioExtensions.addElement(types.elementAt(i));
		}

		/// <summary>
		/// The types the session's user has the 3D viewer open: his list, else the default one
		/// (3D and DMU).
		/// </summary>
		public static java.util.Vector getListOfSupported3DExtensions(CATSession iSession)
		{
			System.String settings = new CATSetting(iSession.getEnv(), false).getString("3DViewerMTSettings", "_3DViewerMT", null);
			if (settings != null)
				return get(settings);
			java.util.Vector types = new java.util.Vector();
			addDefaultSupportedExtensions(iSession, types, FORMAT_3D | FORMAT_DMU, true);
			return types;
		}

		public static bool isViewerFormatType3D(int iFormatType)
		{
			return (iFormatType & FORMAT_3D) != 0;
		}

		/// <summary>
		/// Whether the 3D viewer reads documents of the type as they are (its own format, cgr).
		/// </summary>
		public static bool isViewerFormatNative(CATSession iSession, System.String iType)
		{
			return "CGR".Equals((iType != null) ? iType.ToUpper() : null);
		}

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
