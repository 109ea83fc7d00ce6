/*
 * Shared storage and lookup for a set of replica instances of one type. Subclasses fill _objects,
 * _typeName, _objectsOffset and _id2index. getObjectID turns a caller-relative position into an
 * absolute index, takes that instance's identifier and records identifier to index in _id2index.
 * getObjectAttributeValue later resolves the identifier through that map and reads the attribute
 * by its position in the class's attribute list. An identifier must therefore be registered, by
 * getObjectID or by a subclass, before its attributes can be read. Otherwise the lookup returns
 * null.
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
using com.quavanex.PPRNPEWS.utils;

/**
 * Class for query object
 */
namespace com.quavanex.PPRNPEWSImpl.querymodel
{
	public partial class PPRWSObjectsBase
	{
		#region COMMON	
		public static CATIMonitor _trace = CATMonitorManager.getMonitor("PPRWSObjectsBase");
		[JavaFlags(0x4)]
		public InstanceSet _objects;
		[JavaFlags(0x4)]
		public string _typeName;
		[JavaFlags(0x4)]
		public int _objectsOffset;
		[JavaFlags(0x4)]
		public java.util.Hashtable _id2index;
		
		public virtual string getObjectID(int numObject)
		{
			PPRWSObjectsBase iSELFObj;
			iSELFObj = this;
			string resultID = null;
			if (_objects != null)
			{
				int indexObject;
				// For example, with an offset of 10, numObject 3 reads instance 13. Positions at
				// or beyond getCount() return null.
				indexObject = numObject + _objectsOffset;
				if (indexObject < _objects.getCount())
				{
					Instance instance = _objects.getItem(indexObject);
					resultID = iSELFObj.getIdentifier(instance);							
					if (resultID != null)
					{
						// The recorded index is what lets later attribute reads find this instance
						// by its identifier.
						_id2index.put(resultID, new java.lang.Integer(indexObject));	
					}
				}
			}
			return resultID;			
		}
		
		private int getNumInstanceFromId(string key)
		{
			// -1 means not found: the map is absent, the key is null or the key was never
			// registered.
			int result = -1;
			if ((_id2index != null) && (key != null))
			{
				java.lang.Integer value = ((java.lang.Integer) _id2index.get(key));
				if (value != null)
				{
					result = value.intValue();
				}
			}
			return result;
		}

		public virtual object getObjectAttributeValue(string objectId, string attributeName)
		{
			PPRWSObjectsBase iSELFObj;
			iSELFObj = this;
			object value = null;
			if (_objects != null)
			{
				int numInstanceFromId;
				numInstanceFromId = iSELFObj.getNumInstanceFromId(objectId);
				if (numInstanceFromId == -1)
				{
					if (_trace.isTracing(1)) _trace.traceText("PPRWSQueryObjects.getObjectAttributeValue(" + objectId + ", " + attributeName +  ") - Object not found");
				}
				else
				{
					Instance instance = _objects.getItem(numInstanceFromId);
					// The attribute index is resolved from the instance's own class definition,
					// and -1 means the name is not in it.
					int indexAttribute = LORDELORReplicaServices.getAttributeIndex(instance.getClassDef().getAttributes(), attributeName);
					if (indexAttribute == -1)
					{
						if (_trace.isTracing(1)) _trace.traceText("PPRWSQueryObjects.getObjectAttributeValue(" + objectId + ", " + attributeName +  ") - Attribute not found");
					}
					else
					{
						value = instance.getValue(indexAttribute);
					}
				}
			}
			return value;			
		}
	
		/// <summary>
		/// Returns the number of objects.
		/// </summary>
		/// <returns> the number of objects
		/// 
		/// </returns>
		public virtual int getObjectsCount()
		{
			// The total size of the loaded set. The offset is not subtracted from it.
			return ((_objects != null) ? _objects.getCount() : 0);
		}

		public PPRWSObjectsBase()
		{
			_objects = null;
			_typeName = null;
			_objectsOffset = 0;
			// Everything starts empty. Until a subclass loads instances, every lookup returns null
			// and the count is 0.
			_id2index = null;
		}
		
		[JavaFlags(0x408004)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[JavaFlags(0x408001)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
		#endregion
	}
}
