/*
 * Represents one object, named by its UID string, as a view over the instances that a replica
 * holds for the type encoded in that UID. The constructor parses the UID, loads the class's
 * instance set from the replica and registers the UID at index 0 in the inherited id-to-index map.
 * Attribute reads then go through the base class lookup, so they always read the first instance of
 * that class. A missing or empty instance set leaves _objects null, which makes the object invalid
 * and makes every attribute read return null.
 */
using System;
using System.Collections;
using com.ms.vjsharp.cor;
using com.quavanex.PPRNBbase.query;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.constants;
using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNBregistry.services.query;
using com.quavanex.catjwsinfra.catjwsitype;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyuid.catjsyuid;
using com.quavanex.catjsystem.catjsyreplica;
using com.quavanex.catjsystem.catjsyldap;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.catjsystem.catjsyerr;

namespace com.quavanex.PPRNPEWSImpl.querymodel
{
	[JavaInterfaces("1;com/quavanex/PPRNBbase/interfaces/LORDELORObjectModelIF;")]
	public class PPRWSObjectModel
		: com.quavanex.PPRNPEWSImpl.querymodel.PPRWSObjectsBase
		, LORDELORObjectModelIF
	{
		#region COMMON	
		public static CATIMonitor _trace = CATMonitorManager.getMonitor("PPRWSObjectModel");
		[JavaFlags(0x4)]
		public string _uid;
		[JavaFlags(0x4)]
		public PortalUID _portalUID;

		public PPRWSObjectModel(ReplicaHolder replicaHolder, string iUID)
		{
			if (_trace.isTracing(1)) _trace.traceText("PPRWSObjectModel(" + iUID +  ")");
			_uid = iUID;
			// The parsed UID is kept so that its type, adapter and environment parts can be reused
			// without reparsing.
			_portalUID = PortalUIDServices.convertToUID(iUID);
			_typeName = _portalUID.getType();
			_id2index = new java.util.Hashtable();
			// The replica is only read when both a holder and a type are present. Otherwise
			// _objects stays null and the not-found branch below runs.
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
			// An empty set is turned into null, so later code only has to test for null.
			if ((_objects == null) || (_objects.getCount() == 0))
			{
				_objects = null;
				Console.Error.WriteLine("PPRWSObjectModel(" + iUID +  ") InstanceSet Not found !" );
				if (_trace.isTracing(1)) _trace.traceText("PPRWSObjectModel(" + iUID +  ") InstanceSet Not found !" );
			}
			else
				_id2index.put(iUID, new java.lang.Integer(0));
		}

		// LORDELORObjectModelIF methods
		public virtual bool isObjectValid()
		{
			int ouiNon;
			// True only when instances were loaded. Because the constructor nulls empty sets, this
			// is the same as _objects != null.
			if ((_objects == null) || (_objects.getCount() <= 0))
			{
				ouiNon = 0;
			}
			else
			{
				ouiNon = 1;
			}
			return (ouiNon != 0);
		}
		
		public virtual string getObjectID()
		{
			return _uid;
		}

		public virtual PortalUID getPortalUID()
		{			
			// This reparses _uid on each call instead of returning the cached _portalUID.
			return PortalUIDServices.convertToUID(_uid);
		}

		[JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
		public virtual LORDELORAttributesDefinitionIF getAttributesDefinition(CATSession iSession, string iMask)
		{
			// The adapter part of the UID selects the query result model. The environment and type
			// parts, together with the mask, then select the definition.
			LORDELORQueryResultModelIF queryResultModel = LORDELORQueryServices.getQueryResultModel(iSession, _portalUID.getAdapter());
			return queryResultModel.getAttributesDefinition(iSession, _portalUID.getEnvironment(), _portalUID.getType(), iMask);
		}
				
		public virtual object getObjectAttributeInternalValue(string attributeName)
		{
			object value = null;
			// Resolves through the _uid entry the constructor put at index 0. The result is null
			// if no instances were found or the attribute name is unknown.
			value = base.getObjectAttributeValue(_uid,attributeName);
			return value;
		}
		
		public virtual object getObjectAttributeValue(string attributeName)
		{
			object value = null;
			value = base.getObjectAttributeValue(_uid,attributeName);
			return value;
		}
		
		public virtual LORDELORTabRenderingIF getTabRendering(CATSession iSession)
		{
			return null;
		}
		#endregion
	}
}
