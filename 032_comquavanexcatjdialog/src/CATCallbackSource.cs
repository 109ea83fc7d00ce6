using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// Keeps callbacks by notification. A callback is a method of a target object, given by its
	/// name and called by reflection with (source dialog, notification, data); the source is this
	/// object when it is a dialog, else null.
	/// </summary>
	public class CATCallbackSource
	{
		private java.util.Vector _callbacks = new java.util.Vector();

		public virtual void addCallback(CATNotification iNotification, System.Object iTarget, System.String iMethod, System.Object iData)
		{
			lock (_callbacks)
			{
				for (int i = 0; i < _callbacks.size(); i++)
					if (((Callback) _callbacks.elementAt(i)).isFor(iNotification, iTarget, iMethod))
						return;
				_callbacks.addElement(new Callback(iNotification, iTarget, iMethod, iData));
			}
		}

		public virtual void removeCallback(CATNotification iNotification, System.Object iTarget, System.String iMethod, System.Object iData)
		{
			lock (_callbacks)
			{
				for (int i = _callbacks.size() - 1; i >= 0; i--)
					if (((Callback) _callbacks.elementAt(i)).isFor(iNotification, iTarget, iMethod))
						_callbacks.removeElementAt(i);
			}
		}

		/// <summary>
		/// Calls, in the order they were added, the callbacks whose notification equals this one.
		/// </summary>
		public virtual void sendNotification(CATNotification iNotification)
		{
			Callback[] callbacks;
			lock (_callbacks)
			{
				callbacks = new Callback[_callbacks.size()];
				_callbacks.copyInto(callbacks);
			}
			CATDialog source = this as CATDialog;
			for (int i = 0; i < callbacks.Length; i++)
				if (callbacks[i]._notification.Equals(iNotification))
					invoke(callbacks[i]._target, callbacks[i]._method, source, iNotification, callbacks[i]._data);
		}

		/// <summary>
		/// Calls the method of that name taking (CATDialog, CATNotification, Object) on the target;
		/// false when it has none.
		/// </summary>
		public static bool invoke(System.Object iTarget, System.String iMethod, CATDialog iSource, CATNotification iNotification, System.Object iData)
		{
			System.Reflection.MethodInfo method = findCallback(iTarget.GetType(), iMethod);
			if (method == null)
				return false;
			try
			{
				method.Invoke(iTarget, new System.Object[] { iSource, iNotification, iData });
			}
			catch (System.Reflection.TargetInvocationException e)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
			return true;
		}

		public static System.Reflection.MethodInfo findCallback(System.Type iType, System.String iMethod)
		{
			for (System.Type type = iType; type != null; type = type.BaseType)
			{
				System.Reflection.MethodInfo method = type.GetMethod(iMethod, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly, null, new System.Type[] { typeof(CATDialog), typeof(CATNotification), typeof(System.Object) }, null);
				if (method != null)
					return method;
			}
			return null;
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

		private class Callback
		{
			public CATNotification _notification;
			public System.Object _target;
			public System.String _method;
			public System.Object _data;

			public Callback(CATNotification iNotification, System.Object iTarget, System.String iMethod, System.Object iData)
			{
				_notification = iNotification;
				_target = iTarget;
				_method = iMethod;
				_data = iData;
			}

			public bool isFor(CATNotification iNotification, System.Object iTarget, System.String iMethod)
			{
				return _notification.Equals(iNotification) && _target == iTarget && _method.Equals(iMethod);
			}
		}
	}
}
