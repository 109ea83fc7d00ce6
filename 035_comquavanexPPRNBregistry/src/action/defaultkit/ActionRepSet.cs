/*
 * Keeps an adapter's actions in the order they were added; ActionMenuModel reads them back by
 * index from 0 to size() - 1.
 */
using System;
using com.ms.vjsharp.cor;
using com.quavanex.PPRNBregistry.action.interfaces;

namespace com.quavanex.PPRNBregistry.action.defaultkit
{
	/// <summary>
	/// The actions an action adapter offers, in their order.
	/// </summary>
	public class ActionRepSet
	{
		private java.util.Vector _reps = new java.util.Vector();

		public ActionRepSet()
		{
		}

		public virtual void addActionRep(ActionRepIF iRep)
		{
			// Duplicates and null entries are kept as added.
			_reps.addElement(iRep);
		}

		public virtual int size()
		{
			return _reps.size();
		}

		public virtual ActionRepIF getActionRep(int iIndex)
		{
			// An index outside 0 to size() - 1 makes the Vector throw.
			return (ActionRepIF) _reps.elementAt(iIndex);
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
