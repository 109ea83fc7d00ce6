/*
 * Carries what choosing an action does as five values, set once by the constructor and read back
 * through getters. There are no setters. ActionMenuModel.run switches on getType to act on the
 * command and its arguments.
 */
using System;
using com.ms.vjsharp.cor;
using com.quavanex.PPRNBregistry.action.interfaces;

namespace com.quavanex.PPRNBregistry.action.defaultkit
{
	/// <summary>
	/// What choosing an action does (see ActionCtrlIF): a command of a kind, for a target, in a
	/// listener context ("JDialog"), with its arguments.
	/// </summary>
	public class ActionCtrl : ActionCtrlIF
	{
		/// <summary>
		/// The kinds ActionMenuModel.run acts on; any other type value makes it do nothing.
		/// </summary>
		public const int STACK_DIALOG = 2;
		public const int SEND_NOTIFICATION = 3;
		public const int OPEN_URL = 5;

		private System.String _command;
		private int _type;
		private int _target;
		private System.String _context;
		private System.String[] _args;

		public ActionCtrl(System.String iCommand, int iType, int iTarget, System.String iContext, System.String[] iArgs)
		{
			_command = iCommand;
			_type = iType;
			_target = iTarget;
			_context = iContext;
			// The array is kept as given, so getArgs returns the caller's own array, and later
			// changes to it show through.
			_args = iArgs;
		}

		public virtual System.String getCommand()
		{
			return _command;
		}

		public virtual int getType()
		{
			return _type;
		}

		public virtual int getTarget()
		{
			return _target;
		}

		public virtual System.String getContext()
		{
			return _context;
		}

		public virtual System.String[] getArgs()
		{
			return _args;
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
