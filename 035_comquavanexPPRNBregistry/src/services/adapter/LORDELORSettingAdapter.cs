using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.exception;

namespace com.quavanex.PPRNBregistry.services.adapter
{
	/// <summary>
	/// The settings of an adapter. Its part ships their layout, resources/pprnavigator/adapters/
	/// &lt;Adapter&gt;.xml: &lt;Settings&gt; with a &lt;Setting name type default [visibility] [nlsKey]/&gt; per
	/// setting (type String, Number, Password, Boolean or OS), or several side by side in a
	/// &lt;SettingsGroup&gt;. The values set are kept in the settings repository LORDELORAdapterSettings,
	/// as "&lt;Adapter&gt;.&lt;name&gt; = value"; a setting with no value set has its default.
	/// </summary>
	public class LORDELORSettingAdapter
	{
		public const System.String REPOSITORY = "LORDELORAdapterSettings";
		public const System.String LAYOUT_FOLDER = "resources/pprnavigator/adapters";

		private System.String _adapterID;
		private CATXMLNode _layout;

		private LORDELORSettingAdapter(System.String iAdapterID, CATXMLNode iLayout)
		{
			_adapterID = iAdapterID;
			_layout = iLayout;
		}

		/// <summary>
		/// The settings of the adapter as the current session's user has them.
		/// </summary>
		public static LORDELORSettingAdapter loadSettingAdapter(System.String iAdapterID)
		{
			CATSession session = CATSession.getCurrentSession();
			return loadSettingAdapter(session, iAdapterID, new CATSetting(session.getEnv(), false));
		}

		public static LORDELORSettingAdapter loadSettingAdapter(CATSession iSession, System.String iAdapterID, CATSetting iSettings)
		{
			return loadSettingAdapter(iSession, iAdapterID, iSettings, false);
		}

		/// <summary>
		/// The settings of the adapter with the values of the repository (iReload: as saved, not
		/// as changed in iSettings since). An adapter with no layout is a CATPPRAccessError.
		/// </summary>
		public static LORDELORSettingAdapter loadSettingAdapter(CATSession iSession, System.String iAdapterID, CATSetting iSettings, bool iReload)
		{
			java.io.File file = CATUtilities.searchFile(iSession.getEnv().getValue("CATInstallPath", null), LAYOUT_FOLDER + "/" + iAdapterID + ".xml");
			if (file == null)
				throw new CATPPRAccessError(new java.lang.Exception("No settings for the adapter " + iAdapterID), "PPRNBregistry", "no_settings");
			CATXMLNode layout = CATXMLNode.createNode(file);
			CATSetting settings = iReload ? new CATSetting(iSession.getEnv(), false) : iSettings;
			java.util.Enumeration nodes = getSettingNodes(layout).elements();
			while (nodes.hasMoreElements())
			{
				CATXMLNode node = (CATXMLNode) nodes.nextElement();
				System.String value = settings.getString(REPOSITORY, iAdapterID + "." + node.getAttr("name", ""), null);
				if (value != null)
					node.setAttr("value", value);
			}
			return new LORDELORSettingAdapter(iAdapterID, layout);
		}

		/// <summary>
		/// The Setting elements of the layout, those of groups included.
		/// </summary>
		private static java.util.Vector getSettingNodes(CATXMLNode iLayout)
		{
			java.util.Vector nodes = new java.util.Vector();
			for (java.util.Enumeration e = iLayout.getChildren(); e.hasMoreElements(); )
			{
				CATXMLNode node = (CATXMLNode) e.nextElement();
				if (node.tagIs("Setting"))
					nodes.addElement(node);
				else if (node.tagIs("SettingsGroup"))
					for (java.util.Enumeration g = node.getChildren(); g.hasMoreElements(); )
					{
						CATXMLNode member = (CATXMLNode) g.nextElement();
						if (member.tagIs("Setting"))
							nodes.addElement(member);
					}
			}
			return nodes;
		}

		public virtual System.String getAdapterID()
		{
			return _adapterID;
		}

		/// <summary>
		/// The layout with the values: each Setting's "value" is its value.
		/// </summary>
		public virtual CATXMLNode getSettingsLayout()
		{
			return _layout;
		}

		/// <summary>
		/// The value of the setting; its default when none is set; null for no such setting.
		/// </summary>
		public virtual System.String getValue(System.String iName)
		{
			java.util.Enumeration nodes = getSettingNodes(_layout).elements();
			while (nodes.hasMoreElements())
			{
				CATXMLNode node = (CATXMLNode) nodes.nextElement();
				if (node.getAttr("name", "").Equals(iName))
					return node.getAttr("value", node.getAttributeValue("default"));
			}
			return null;
		}

		public virtual System.String getParameterValue(System.String iName)
		{
			return getValue(iName);
		}

		public virtual System.String getOS()
		{
			return getValue("OS");
		}

		/// <summary>
		/// Puts the values of the layout into the settings, and writes them to the repository's
		/// file when iCommit.
		/// </summary>
		public virtual void saveSettingAdapter(CATSession iSession, CATSetting iSettings, bool iCommit)
		{
			try
			{
				java.util.Enumeration nodes = getSettingNodes(_layout).elements();
				while (nodes.hasMoreElements())
				{
					CATXMLNode node = (CATXMLNode) nodes.nextElement();
					System.String value = node.getAttributeValue("value");
					if (value != null)
						iSettings.setString(REPOSITORY, _adapterID + "." + node.getAttr("name", ""), value, (sbyte) 0);
				}
				if (iCommit)
					iSettings.saveRepo(REPOSITORY);
			}
			catch (CATError e)
			{
				throw new CATPPRAccessError(e, "PPRNBregistry", "save_settings_error");
			}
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
