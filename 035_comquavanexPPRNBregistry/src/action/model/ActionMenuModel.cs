using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.action.defaultkit;
using com.quavanex.PPRNBregistry.action.interfaces;
using com.quavanex.PPRNBregistry.dialog.interfaces;
using com.quavanex.PPRNBregistry.services.register;

namespace com.quavanex.PPRNBregistry.action.model
{
	/// <summary>
	/// The contextual menu of the objects shown in a widget: the actions that the registered
	/// action adapters ("Action.&lt;Name&gt;.Adapter") offer on the object the menu is set on. A
	/// command chosen in the menu of the father dialog is run: the action controller registered
	/// under the same name ("Action.&lt;Name&gt;.Controller") tells what it does (ActionCtrlIF).
	/// The widgets open in the session's windows offer their actions (getSupportedActions) on
	/// objects of the types they list: choosing one calls the widget's method of that name with
	/// the objects.
	/// </summary>
	public class ActionMenuModel : CATMenuModel
	{
		private const System.String PREFIX = "Action.";

		[JavaFlags(4)]
		public CATSession _session;
		private CATDialog _father;
		private LORDELORWidgetDialogIF _widget;
		private PortalUID[] _uids;
		/// <summary>The actions offered on the objects, and for each the name of its adapter or the widget offering it.</summary>
		private java.util.Vector _reps = new java.util.Vector();
		private java.util.Vector _adapters = new java.util.Vector();

		public ActionMenuModel(CATDialog iFather, LORDELORWidgetDialogIF iWidget)
		{
			_father = iFather;
			_widget = iWidget;
			_session = iFather.getSession();
			iFather.addCallback(new CATMenuNotification("Menu"), this, "onMenu", null);
		}

		public virtual void setObjectUID(PortalUID iUID)
		{
			setObjectUID(_session, iUID);
		}

		/// <summary>
		/// Sets the menu on the object: asks each registered action adapter for its actions on it.
		/// </summary>
		public virtual void setObjectUID(CATSession iSession, PortalUID iUID)
		{
			_session = iSession;
			_uids = (iUID != null) ? new PortalUID[] { iUID } : null;
			_reps.removeAllElements();
			_adapters.removeAllElements();
			if (_uids == null)
				return;
			System.String[] keys = WSRegisterManager.getRegistryKeys(PREFIX, ".Adapter");
			for (int i = 0; i < keys.Length; i++)
			{
				System.Object adapter = WSRegisterManager.getRegisteredInstance(keys[i]);
				ActionRepSet reps = null;
				if (adapter is ActionAdapterContextIF)
					reps = ((ActionAdapterContextIF) adapter).getActionsOn(getContext(), _uids);
				else if (adapter is ActionAdapterSessionIF)
					reps = ((ActionAdapterSessionIF) adapter).getActionsOn(_session, _uids);
				for (int r = 0; reps != null && r < reps.size(); r++)
				{
					_reps.addElement(reps.getActionRep(r));
					_adapters.addElement(keys[i].Substring(PREFIX.Length, keys[i].Length - PREFIX.Length - ".Adapter".Length));
				}
			}
			for (java.util.Enumeration w = CATSessionManager.getSessionManager(_session).getCommandWindows(); w.hasMoreElements(); )
				for (java.util.Enumeration d = ((CATDialog) w.nextElement()).getChildren(); d.hasMoreElements(); )
				{
					LORDELORWidgetDialogIF widget = d.nextElement() as LORDELORWidgetDialogIF;
					ActionDescription[] actions = (widget != null) ? widget.getSupportedActions() : null;
					for (int a = 0; actions != null && a < actions.Length; a++)
						for (int t = 0; actions[a].getTypes() != null && t < actions[a].getTypes().Length; t++)
							if (actions[a].getTypes()[t].Equals(_uids[0].getType(), StringComparison.OrdinalIgnoreCase))
							{
								_reps.addElement(new ActionRep(actions[a].getMethodActionName(), actions[a].getLabel(), "", actions[a].getIcon(), true));
								_adapters.addElement(widget);
								break;
							}
				}
		}

		private LORDELORActionContext getContext()
		{
			CATDocumentManager window = CATDocumentManager.getDocumentManager(_father);
			return new LORDELORActionContext(_session, (window != null) ? window.getName() : null, _widget as LORDELORWidgetDialogContextIF);
		}

		private int indexOf(System.String iCommand)
		{
			for (int i = 0; i < _reps.size(); i++)
				if (((ActionRepIF) _reps.elementAt(i)).getID().Equals(iCommand))
					return i;
			return -1;
		}

		public virtual java.util.Enumeration getItems(System.String iCommand, System.Object iContext)
		{
			java.util.Vector items = new java.util.Vector();
			if (iCommand == null)
				for (int i = 0; i < _reps.size(); i++)
					if (((ActionRepIF) _reps.elementAt(i)).isEnabled())
						items.addElement(((ActionRepIF) _reps.elementAt(i)).getID());
			return items.elements();
		}

		public virtual System.String getItemLabel(System.String iCommand, System.Object iContext)
		{
			int index = indexOf(iCommand);
			return (index >= 0) ? ((ActionRepIF) _reps.elementAt(index)).getLabel() : iCommand;
		}

		/// <summary>
		/// The icon of the action; "$/name" is the portal's graphic of that name.
		/// </summary>
		public virtual System.String getItemIcon(System.String iCommand, System.Object iContext)
		{
			int index = indexOf(iCommand);
			System.String icon = (index >= 0) ? ((ActionRepIF) _reps.elementAt(index)).getIcon() : null;
			return (icon != null && icon.StartsWith("$/", StringComparison.Ordinal)) ? icon.Substring(2) : icon;
		}

		public virtual bool isSubMenu(System.String iCommand, System.Object iContext)
		{
			return false;
		}

		public virtual bool isCheckBox(System.String iCommand, System.Object iContext)
		{
			return false;
		}

		public virtual bool isChecked(System.String iCommand, System.Object iContext)
		{
			return false;
		}

		/// <summary>
		/// A command chosen in the father's menu: runs its action on the objects.
		/// </summary>
		public virtual void onMenu(CATDialog iDialog, CATNotification iNotification, System.Object iData)
		{
			CATMenuNotification menu = (CATMenuNotification) iNotification;
			if (menu.getContext() is System.String && PortalUID.isUIDFormat((System.String) menu.getContext()))
				setObjectUID(_session, PortalUID.getPortalUID((System.String) menu.getContext()));
			int index = indexOf(menu.getCommand());
			if (index >= 0)
				activateAction(iDialog, 0, index, _uids);
		}

		/// <summary>
		/// Runs the action of that index on the objects with the controllers of its adapter, or a
		/// widget's action by calling the widget's method of that name with them.
		/// </summary>
		public virtual void activateAction(CATDialog iSource, int iTarget, int iIndex, PortalUID[] iUids)
		{
			if (_adapters.elementAt(iIndex) is LORDELORWidgetDialogIF)
			{
				java.lang.Class.FromType(_adapters.elementAt(iIndex).GetType()).getMethod(((ActionRepIF) _reps.elementAt(iIndex)).getID(), new java.lang.Class[] { java.lang.Class.FromType(typeof(PortalUID[])) }).invoke(_adapters.elementAt(iIndex), new System.Object[] { iUids });
				return;
			}
			ActionCtrlIF[] controllers = getActionController(iSource, (System.String) _adapters.elementAt(iIndex), (ActionRepIF) _reps.elementAt(iIndex), iUids);
			for (int i = 0; controllers != null && i < controllers.Length; i++)
				run(iSource, controllers[i]);
		}

		/// <summary>
		/// What the action does: the controller registered under the name of its adapter.
		/// </summary>
		public virtual ActionCtrlIF[] getActionController(CATDialog iSource, System.String iActionAdapter, ActionRepIF iActionRep, PortalUID[] iUids)
		{
			System.Object controller = WSRegisterManager.getRegisteredInstance(PREFIX + iActionAdapter + ".Controller");
			ActionCtrlIF ctrl = null;
			if (controller is ActionControllerContextIF)
				ctrl = ((ActionControllerContextIF) controller).getActionController(getContext(), iActionRep.getID(), iUids);
			else if (controller is ActionControllerSessionIF)
				ctrl = ((ActionControllerSessionIF) controller).getActionController(_session, (_widget != null) ? _widget.getCtrlName() : null, iActionRep.getID(), iUids);
			return (ctrl != null) ? new ActionCtrlIF[] { ctrl } : null;
		}

		/// <summary>
		/// Does what the controller tells: stacks its dialog (opened with its first argument), sends its notification through the
		/// session's hookup (made by class name with the source and the arguments), or opens its URL.
		/// </summary>
		private void run(CATDialog iSource, ActionCtrlIF iController)
		{
			switch (iController.getType())
			{
				case ActionCtrl.STACK_DIALOG:
					CATDocumentManager.getDocumentManager(iSource).stack(iController.getCommand(), (iController.getArgs() != null && iController.getArgs().Length > 0) ? iController.getArgs()[0] : null);
					break;
				case ActionCtrl.SEND_NOTIFICATION:
					System.Type type = java.lang.Class.findType(iController.getCommand());
					if (type == null)
						throw new java.lang.ClassNotFoundException(iController.getCommand());
					CATNotification notification = (CATNotification) System.Activator.CreateInstance(type, new System.Object[] { iSource, iController.getArgs() });
					CATHookup.getHookup(_session).sendNotification(notification);
					break;
				case ActionCtrl.OPEN_URL:
					CATSessionManager.getSessionManager(_session).newURLWindow(null, iController.getCommand(), null);
					break;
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
