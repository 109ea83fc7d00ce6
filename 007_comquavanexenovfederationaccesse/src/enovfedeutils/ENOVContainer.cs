using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.enovfederationaccess.enovfedeutils
{
	/// <summary>
	/// The records (ENOVMap) a query found, in the order read. Asked for a record it does not
	/// hold, e.g. the first of none, it answers null.
	/// </summary>
	public class ENOVContainer
	{
		private java.util.Vector _elements = new java.util.Vector();

		public ENOVContainer()
		{
		}

		public virtual void addElement(System.Object iElement)
		{
			_elements.addElement(iElement);
		}

		public virtual System.Object elementAt(int iIndex)
		{
			return (iIndex >= 0 && iIndex < _elements.size()) ? _elements.elementAt(iIndex) : null;
		}

		public virtual int size()
		{
			return _elements.size();
		}

		[JavaFlags(4227076)]
		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
