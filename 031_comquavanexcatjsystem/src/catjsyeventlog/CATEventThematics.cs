using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem.catjsyeventlog
{
	/// <summary>
	/// A thematic of the event log (the events of one servlet): logged or not as a whole, and by
	/// severity (CATEvent.ERROR, WARNING, INFO, STATS).
	/// </summary>
	public class CATEventThematics
	{
		private System.String _name;
		private bool _active;
		private int _mask;

		public CATEventThematics(System.String iName, bool iActive, int iMask)
		{
			_name = iName;
			_active = iActive;
			_mask = iMask;
		}

		public virtual System.String getName()
		{
			return _name;
		}

		public virtual bool isActive()
		{
			return _active;
		}

		public virtual void setActive(bool iActive)
		{
			_active = iActive;
		}

		public virtual bool isActive(int iSeverity)
		{
			return (_mask & iSeverity) != 0;
		}

		public virtual void setActive(int iSeverity, bool iActive)
		{
			_mask = iActive ? (_mask | iSeverity) : (_mask & ~iSeverity);
		}

		public virtual int getMask()
		{
			return _mask;
		}
	}
}
