using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;

namespace com.quavanex.PPRNBbase.interfaces.implementation
{
	/// <summary>
	/// A name with its internal value and the text shown for it (the internal value when it has
	/// none).
	/// </summary>
	public class PPRNLSString : PPRNLSStringIF
	{
		private System.String _internalName;
		private System.String _nlsName;

		public PPRNLSString(System.String iInternalName)
		{
			_internalName = iInternalName;
		}

		public PPRNLSString(System.String iInternalName, System.String iNLSName)
		{
			_internalName = iInternalName;
			_nlsName = iNLSName;
		}

		public virtual System.String getInternalName()
		{
			return _internalName;
		}

		public virtual System.String getNLSName(CATSession iSession)
		{
			return (_nlsName != null) ? _nlsName : _internalName;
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
