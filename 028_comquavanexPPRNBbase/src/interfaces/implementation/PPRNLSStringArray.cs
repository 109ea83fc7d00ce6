using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;

namespace com.quavanex.PPRNBbase.interfaces.implementation
{
	/// <summary>
	/// A list of names, each with its internal value and the text shown for it (the internal value
	/// when it has none).
	/// </summary>
	public class PPRNLSStringArray : PPRNLSStringArrayIF
	{
		private System.String[] _internalNames;
		private System.String[] _nlsNames;

		public PPRNLSStringArray(java.util.Vector iInternalNames) : this(iInternalNames, null)
		{
		}

		/// <summary>
		/// The names, each shown as itself.
		/// </summary>
		public PPRNLSStringArray(System.String[] iInternalNames) : this(iInternalNames, null, false)
		{
		}

		public PPRNLSStringArray(java.util.Vector iInternalNames, java.util.Vector iNLSNames)
		{
			_internalNames = toArray(iInternalNames);
			_nlsNames = toArray(iNLSNames);
		}

		/// <summary>
		/// The names and their texts as given (iCopy: the arrays are copied rather than kept).
		/// </summary>
		public PPRNLSStringArray(System.String[] iInternalNames, System.String[] iNLSNames, bool iCopy)
		{
			_internalNames = (iCopy && iInternalNames != null) ? (System.String[]) iInternalNames.Clone() : iInternalNames;
			_nlsNames = (iCopy && iNLSNames != null) ? (System.String[]) iNLSNames.Clone() : iNLSNames;
		}

		private static System.String[] toArray(java.util.Vector iVector)
		{
			if (iVector == null)
				return null;
			System.String[] array = new System.String[iVector.size()];
			for (int i = 0; i < array.Length; i++)
				array[i] = (System.String) iVector.elementAt(i);
			return array;
		}

		public virtual int getNameCount()
		{
			return (_internalNames != null) ? _internalNames.Length : 0;
		}

		public virtual System.String getInternalName(int iIndex)
		{
			return _internalNames[iIndex];
		}

		public virtual System.String getNLSName(CATSession iSession, int iIndex)
		{
			System.String nls = (_nlsNames != null && iIndex < _nlsNames.Length) ? _nlsNames[iIndex] : null;
			return (nls != null) ? nls : _internalNames[iIndex];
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
