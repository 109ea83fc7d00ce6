/*
 * Finds an adapter's query models in the registry. Each method builds the key
 * "<Adapter>.QueryResultModel" or "<Adapter>.CriteriaModel" and returns the one instance
 * WSRegisterManager keeps per registered class, so callers share it, or null when the key is
 * unregistered.
 */
using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.services.register;

namespace com.quavanex.PPRNBregistry.services.query
{
	/// <summary>
	/// The queries of the adapters: their query result models and criteria models (classes registered as "&lt;Adapter&gt;.QueryResultModel" and "&lt;Adapter&gt;.CriteriaModel").
	/// </summary>
	public class LORDELORQueryServices
	{
		public static LORDELORQueryResultModelIF getQueryResultModel(CATSession iSession, System.String iAdapter)
		{
			// The cast throws if the registered class does not implement
			// LORDELORQueryResultModelIF.
			return (LORDELORQueryResultModelIF) WSRegisterManager.getRegisteredInstance(iAdapter + ".QueryResultModel");
		}

		public static LORDELORCriteriaModelIF getCriteriaModel(CATSession iSession, System.String iAdapter)
		{
			return (LORDELORCriteriaModelIF) WSRegisterManager.getRegisteredInstance(iAdapter + ".CriteriaModel");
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
