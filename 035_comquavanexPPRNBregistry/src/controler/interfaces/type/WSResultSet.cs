using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.PPRNBregistry.controler.interfaces.type
{
	/// <summary>
	/// The rows of a result the engine read from a web service, read one after the other: next()
	/// moves to the next row, the getters read the current one.
	/// </summary>
	public class WSResultSet
	{
		private java.util.Vector _rows;
		private int _current = -1;

		public WSResultSet(java.util.Vector iRows)
		{
			_rows = iRows;
		}

		public virtual int getRowCount()
		{
			return _rows.size();
		}

		public virtual bool next()
		{
			if (_current + 1 >= _rows.size())
				return false;
			_current++;
			return true;
		}

		public virtual System.Object getValue(int iColumn)
		{
			return ((System.Object[]) _rows.elementAt(_current))[iColumn];
		}

		public virtual System.String getStringValue(int iColumn)
		{
			System.Object value = getValue(iColumn);
			return (value != null) ? value.ToString() : null;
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
