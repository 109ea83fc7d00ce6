/*
 * Builds a query result over all replica instances of the type named in the criteria, exposed
 * through the index and attribute lookups of PPRWSObjectsBase. The constructor loads the instance
 * set the same way PPRWSObjectModel does. It then sets the offset that maps caller positions into
 * the requested range. Unlike PPRWSObjectModel, an empty set is kept rather than nulled.
 */
using System;
using com.ms.vjsharp.cor;
using com.quavanex.PPRNBbase.query;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.constants;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.catjsystem.catjsythrow;
using com.quavanex.catjwsinfra.catjwsitype;
using System.Collections;
using com.quavanex.catjsystem.catjsyreplica;
using com.quavanex.catjsystem.catjsyldap;
using com.quavanex.PPRNPEWS.utils;
using com.quavanex.catjsystem.catjsyerr;

namespace com.quavanex.PPRNPEWSImpl.querymodel
{	
	[JavaInterfaces("1;com/quavanex/PPRNBbase/interfaces/LORDELORQueryObjectsIF;")]
	public class PPRWSQueryObjects
		: com.quavanex.PPRNPEWSImpl.querymodel.PPRWSObjectsBase
		, LORDELORQueryObjectsIF
	{
		public static CATIMonitor _trace = CATMonitorManager.getMonitor("PPRWSQueryObjects");

		public PPRWSQueryObjects(ReplicaHolder replicaHolder, LORDELORCriteria criteria, int startRange, int endRange)
		{
			if (_trace.isTracing(1)) _trace.traceText("PPRWSQueryObjects(" + criteria +  ")");
			if (criteria != null)
				_typeName = criteria.getTypeName();
			_id2index = new java.util.Hashtable();
			if ((replicaHolder != null) && (_typeName != null))
			{
				com.quavanex.PPRNPEWS.utils.LORDELORReplicaServices.checkReplicaModels(replicaHolder, _typeName);
				Replica replica = replicaHolder.getValue();
				if (replica != null)
				{
					ClassDefSet classDefSet = replica.getClasses();
					if (classDefSet != null)
					{
						ClassDef classDef = classDefSet.getItem(_typeName);
						if (classDef != null)
						{
							_objects = classDef.getInstances();
						}
					}
				}
			}
			if (_objects == null)
			{
				Console.Error.WriteLine("PPRWSQueryObjects(" + criteria +  ") InstanceSet Not found !" );
				if (_trace.isTracing(1)) _trace.traceText("PPRWSQueryObjects(" + criteria +  ") InstanceSet Not found !" );
			}
			else
			{
				int nbObjects = _objects.getCount();
				// The range is inclusive, so startRange 10 and endRange 19 give a length of 10.
				int rangeLength = endRange - startRange + 1;
				// If the set holds more objects than the range, it is treated as the full list and
				// offset by startRange. For example, 50 objects give offset 10. Otherwise the set
				// is assumed to hold just the range, so 8 objects give offset 0.
				_objectsOffset = ((nbObjects > rangeLength) ? startRange : 0);
				if (_trace.isTracing(1)) _trace.traceText("PPRWSQueryObjects numObjects/rangeLength=" + nbObjects + "/" + rangeLength + " offset=" + _objectsOffset);
			}	
		}
	}
}
