using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.catjwsinfra;
using com.quavanex.pprgenericws;
using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.services.adapter;
using com.quavanex.PPRNBregistry.services.register;

namespace com.quavanex.PPRNBregistry.adapter
{
	/// <summary>
	/// Starts the adapters of objects in a session: an adapter not started yet logs on to its web
	/// service with the User and Password of its settings, and the token the service gives is kept
	/// for the session (WSRegisterManager).
	/// </summary>
	public class AdapterServices
	{
		private const System.String COMPONENT = "PPRNBregistry";

		public AdapterServices()
		{
		}

		/// <summary>
		/// Starts the adapters of the objects, then calls the target's method named iOKMethod with
		/// the objects; when one can't be started, shows why in the target's window (a dialog) and
		/// calls its method named iKOMethod with the objects and the error.
		/// </summary>
		public virtual void checkAndInitAdapters(System.Object iTarget, PortalUID[] iUids, System.String iOKMethod, System.String iKOMethod)
		{
			CATSession session = (iTarget is CATDialog) ? ((CATDialog) iTarget).getSession() : CATSession.getCurrentSession();
			try
			{
				for (int i = 0; iUids != null && i < iUids.Length; i++)
					if (iUids[i] != null)
						startAdapter(session, iUids[i].getAdapter());
			}
			catch (CATPPRCtrlError e)
			{
				CATDocumentManager window = (iTarget is CATDialog) ? CATDocumentManager.getDocumentManager((CATDialog) iTarget) : null;
				if (window != null)
					window.errorBox(e, session.getMessageCatalog().get(COMPONENT, "start_error_title"), 2);
				invoke(iTarget, iKOMethod, new System.Object[] { iUids, e });
				return;
			}
			invoke(iTarget, iOKMethod, new System.Object[] { iUids });
		}

		/// <summary>
		/// Logs the adapter on in the session unless it is started; a logon the service refuses is
		/// a CATPPRCtrlError under which the service's message stands.
		/// </summary>
		public static void startAdapter(CATSession iSession, System.String iAdapter)
		{
			WSRegisterManager manager = WSRegisterManager.getRegisterManager(iSession);
			if (manager.isAdapterStarted(iAdapter))
				return;
			Status status;
			SessionTokenHolder token = new SessionTokenHolder();
			try
			{
				LORDELORSettingAdapter settings = LORDELORSettingAdapter.loadSettingAdapter(iAdapter);
				IPPRGenericServices2 service = (IPPRGenericServices2) CATServiceManager.getInstance().findService(manager.getWebServiceForAdapter(iAdapter));
				System.String user = settings.getValue("User");
				System.String password = settings.getValue("Password");
				status = service.sessionLogin(new UserNamePassword((user != null) ? user : "", (password != null) ? password : ""), null, token);
			}
			catch (CATPPRAccessError e)
			{
				throw new CATPPRCtrlError(e, COMPONENT, "start_error");
			}
			catch (CATServiceException e)
			{
				throw new CATPPRCtrlError(e, COMPONENT, "start_error");
			}
			if (token.getValue() == null)
				throw new CATPPRCtrlError(new java.lang.Exception(iAdapter + ": " + ((status != null) ? status.getStatus() : "no status")), COMPONENT, "start_error");
			manager.setSessionToken(iAdapter, token.getValue());
		}

		/// <summary>
		/// Calls the target's method of that name that takes these arguments.
		/// </summary>
		private static void invoke(System.Object iTarget, System.String iMethod, System.Object[] iArgs)
		{
			if (iTarget == null || iMethod == null)
				return;
			for (System.Type type = iTarget.GetType(); type != null; type = type.BaseType)
			{
				foreach (System.Reflection.MethodInfo method in type.GetMethods(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly))
				{
					if (method.Name != iMethod || method.GetParameters().Length != iArgs.Length)
						continue;
					try
					{
						method.Invoke(iTarget, iArgs);
					}
					catch (System.Reflection.TargetInvocationException e)
					{
						System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
					}
					return;
				}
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
