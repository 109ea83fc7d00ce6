using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.PPRNPEWSImpl.settings.view
{
	/// <summary>
	/// The view of the settings of an adapter: it checks, saves and resets them.
	/// </summary>
	[JavaInterface]
	public interface LORDELORAdapterView
	{
		bool checkAdapter();
		void saveAdapterSettings(bool doCommit);
		void resetAdapterSettings();
		void setEnable(bool state);
	}
}
