using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem.catjsyreplica;
using com.quavanex.PPRNPEWS.utils;

namespace com.quavanex.PPRNPEWSImpl.querymodel
{
	public partial class PPRWSObjectsBase
	{
		/// <summary>
		/// The identifier of the object an instance holds: its "_WS_UID_" value.
		/// </summary>
		[JavaFlags(4)]
		public virtual string getIdentifier(Instance iInstance)
		{
			return (string) LORDELORReplicaServices.getInstanceValue(iInstance, "_WS_UID_");
		}
	}
}
