/*
 * Holds the session, portal name and widget context that ActionMenuModel.getContext builds afresh
 * for each call to a context adapter or controller; the values are set once and only read back.
 */
using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;
using com.quavanex.catjwsinfra;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.dialog.interfaces;

namespace com.quavanex.PPRNBregistry.action.interfaces
{
	/// <summary>
	/// Where an action is asked for: the session, the portal (window) and the widget that shows
	/// the objects.
	/// </summary>
	public class LORDELORActionContext
	{
		private CATSession _session;
		/// <summary>
		/// Null when the menu's father has no document manager.
		/// </summary>
		private System.String _portalID;
		/// <summary>
		/// Null when the widget is not a LORDELORWidgetDialogContextIF, because getContext passes
		/// it through an as cast.
		/// </summary>
		private LORDELORWidgetDialogContextIF _container;

		public LORDELORActionContext(CATSession iSession, System.String iPortalID, LORDELORWidgetDialogContextIF iContainer)
		{
			_session = iSession;
			_portalID = iPortalID;
			_container = iContainer;
		}

		public virtual CATSession getSession()
		{
			return _session;
		}

		public virtual System.String getPortalID()
		{
			return _portalID;
		}

		public virtual LORDELORWidgetDialogContextIF getContainerContext()
		{
			return _container;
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
