using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.services.register;

namespace com.quavanex.PPRNBregistry.services.document
{
	/// <summary>
	/// The documents of the adapters: how each adapter opens them (its class registered as "&lt;Adapter&gt;.DocumentFileOpenModel") and the extension of a document's name.
	/// </summary>
	public class LORDELORDocumentServices
	{
		/// <summary>
		/// A model registered for its adapter, or a generic one that takes the adapter it is
		/// registered for.
		/// </summary>
		public static LORDELORDocumentFileOpenIF getDocumentFileOpenModel(CATSession iSession, System.String iAdapter)
		{
			LORDELORDocumentFileOpenIF model = (LORDELORDocumentFileOpenIF) WSRegisterManager.getRegisteredInstance(iAdapter + ".DocumentFileOpenModel");
			if (model is com.quavanex.PPRNBbase.interfaces.implementation.LORDELORDocumentFileOpen && ((com.quavanex.PPRNBbase.interfaces.implementation.LORDELORDocumentFileOpen) model).getAdapter() == null)
				((com.quavanex.PPRNBbase.interfaces.implementation.LORDELORDocumentFileOpen) model).setAdapter(iAdapter);
			return model;
		}

		/// <summary>
		/// What follows the last dot of the name; "" when it has none.
		/// </summary>
		public static System.String getDocumentExtension(System.String iName)
		{
			int dot = (iName != null) ? iName.LastIndexOf('.') : -1;
			return (dot >= 0) ? iName.Substring(dot + 1) : "";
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
