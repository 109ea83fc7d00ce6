using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.PPRNBregistry.controler.interfaces.type
{
	/// <summary>
	/// The columns of a result the engine read from a web service.
	/// </summary>
	public class WSMetaData
	{
		private System.String[] _columns;

		public WSMetaData(System.String[] iColumns)
		{
			_columns = iColumns;
		}

		public virtual int getColumnCount()
		{
			return _columns.Length;
		}

		public virtual System.String getColumnName(int iIndex)
		{
			return _columns[iIndex];
		}

		/// <summary>
		/// The index of the column of that name; -1 when there is none.
		/// </summary>
		public virtual int getColumnIndex(System.String iName)
		{
			for (int i = 0; i < _columns.Length; i++)
				if (_columns[i].Equals(iName))
					return i;
			return -1;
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
