using System;
using com.quavanex.PPRNBbase.convertor;
using com.quavanex.PPRNBregistry.services.register;

namespace com.quavanex.PPRNUI3DViewer.adapter
{
	/// <summary>
	/// The other half of the external viewer's action controller: the convertor of an adapter.
	/// </summary>
	public partial class ActionControlerLORDELOR3DV
	{
		/// <summary>
		/// The convertor registered for the adapter ("&lt;Adapter&gt;.Convertor"), which turns its
		/// objects into what a program outside the portal opens (iUse 3: the external viewer;
		/// an adapter has one convertor for all uses); null when it has none.
		/// </summary>
		private ConvertorIF getConvertor(String iAdapter, int iUse)
		{
			return (ConvertorIF) WSRegisterManager.getRegisteredInstance(iAdapter + ".Convertor");
		}
	}
}
