/*
 * Holds one database record as a java.util.Hashtable from logical field names to values. get
 * answers null for a field that was not read, and put replaces and returns any earlier value; as
 * with Hashtable, a null key or value throws NullPointerException.
 */
using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.enovfederationaccess.enovfedeutils
{
	/// <summary>
	/// One record read from the database: its values by the fields' logical names, e.g.
	/// "RichAtt:Workspace_Name".
	/// </summary>
	public class ENOVMap
	{
		private java.util.Hashtable _values = new java.util.Hashtable();

		public ENOVMap()
		{
		}

		public virtual System.Object get(System.Object iKey)
		{
			return _values.get(iKey);
		}

		public virtual System.Object put(System.Object iKey, System.Object iValue)
		{
			return _values.put(iKey, iValue);
		}

		public virtual bool isEmpty()
		{
			return _values.isEmpty();
		}

		public virtual System.Object[] keys()
		{
			// The array is sized to the current count, and keys come in the Hashtable's
			// enumeration order, not in insertion order.
			System.Object[] result = new System.Object[_values.size()];
			java.util.Enumeration keys = _values.keys();
			for (int i = 0; i < result.Length; i++)
				result[i] = keys.nextElement();
			return result;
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
