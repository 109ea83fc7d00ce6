/*
 * Abstract base for a query model that runs attribute-definition lookups, criteria searches,
 * result counts and single-object fetches through a web service tied to an adapter name that
 * subclasses supply through getAdapter. The query and object operations follow one order: trace,
 * check inputs with the assert helpers, read the web service name and session token for the
 * adapter from the session's register manager, resolve the proxy through the service manager, call
 * it, then check the returned Status. Attribute definitions go through the engine controller
 * instead. Failures are traced and rethrown as CATPPRAccessError with a message key, and the
 * ReplicaHolder results are wrapped by virtual methods that subclasses can replace.
 */
using System;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.catjsystem.catjsyxmlapp;
using com.quavanex.catjwsinfra;
using com.quavanex.catjwsinfra.catjwsitype;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.query;
using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNBregistry.controler;
using com.quavanex.PPRNBregistry.services.register;
using com.quavanex.pprgenericws;

namespace com.quavanex.PPRNPEWSImpl.querymodel
{
	public abstract class LORDELORQueryResultWSModel : LORDELORQueryResultModelIF
	{
		/// <summary>
		/// Static monitor shared by every instance; text tracing is only emitted when level 1 is
		/// active.
		/// </summary>
		public static CATIMonitor _trace = CATMonitorManager.getMonitor("LORDELORQueryResultWSModel");
		
		/**
		 * Method to get the adapter
		 */
		public abstract string getAdapter();
		
		/* Assertion */

		private void assertAdapter()
		{
			// Every public operation that calls a service runs this check first, because the
			// adapter name selects both the web service and the session token.
			if (getAdapter() == null)
			{
				CATPPRAccessError e = new CATPPRAccessError(new java.lang.Exception("LORDELORQueryResultWSModel.assertAdapter"),"PPRNUIQuery","no_adapter_error");
				_trace.traceException("LORDELORQueryResultWSModel.assertAdapter",e);
				throw e;
			}
		}

		/// <summary>
		/// Only null is rejected here; an empty environment string passes and reaches the service
		/// call.
		/// </summary>
		private void assertEnvironment(string env)
		{
			if (env == null) 
			{
				CATPPRAccessError e = new CATPPRAccessError(new java.lang.Exception("LORDELORQueryResultWSModel.assertEnvironment"),"PPRNUIQuery","no_env_error");
				_trace.traceException("LORDELORQueryResultWSModel.assertEnvironment",e);
				throw e;
			}
		}

		private void assertType(string type)
		{
			if (type == null) 
			{
				CATPPRAccessError e = new CATPPRAccessError(new java.lang.Exception("LORDELORQueryResultWSModel.assertType"),"PPRNUIQuery","no_type_error");
				_trace.traceException("LORDELORQueryResultWSModel.assertType",e);
				throw e;
			}
		}

		private void assertCriteria(LORDELORCriteria criteria)
		{
			if (criteria == null) 
			{
				CATPPRAccessError e = new CATPPRAccessError(new java.lang.Exception("LORDELORQueryResultWSModel.assertCriteria"),"PPRNUIQuery","no_criteria_error");
				_trace.traceException("LORDELORQueryResultWSModel.assertCriteria",e);
				throw e;
			}
		}

		/// <summary>
		/// Both lookups from the register manager must succeed; the adapter name is put in the
		/// message so the failing registration can be identified.
		/// </summary>
		private void assertWebServices(string ws,SessionToken sessionToken)
		{
			if (ws == null) 
			{
				CATPPRAccessError e = new CATPPRAccessError(new java.lang.Exception("LORDELORQueryResultWSModel.assertWebServices - Unknown WebService adapter=" + getAdapter()),"PPRNUIQuery","query_error");
				_trace.traceException("LORDELORQueryResultWSModel.assertWebServices",e);
				throw e;
			}
			if (sessionToken == null) 
			{
				CATPPRAccessError e = new CATPPRAccessError(new java.lang.Exception("LORDELORQueryResultWSModel.assertWebServices - Unknown SessionToken adapter=" + getAdapter()),"PPRNUIQuery","query_error");
				_trace.traceException("LORDELORQueryResultWSModel.assertWebServices",e);
				throw e;
			}
		}

		private void assertProxy(IPPRGenericServices2 proxy)
		{
			if (proxy == null) 
			{
				CATPPRAccessError e = new CATPPRAccessError(new java.lang.Exception("LORDELORQueryResultWSModel.assertProxy - No proxy adapter=" + getAdapter()),"PPRNUIQuery","query_error");
				_trace.traceException("LORDELORQueryResultWSModel.assertProxy",e);
				throw e;
			}
		}
		
		/// <summary>
		/// A null Status or null status text counts as success. Any text containing "failed" after
		/// lowercasing, for example "Request FAILED", throws query_error; unlike the other checks,
		/// this one throws without tracing.
		/// </summary>
		private void assertStatus(Status status)
		{
			if (status != null) 
			{
				string s = status.getStatus();
				if (s != null) 
				{
					if (s.ToLower().IndexOf("failed", StringComparison.Ordinal) != -1) 
					{
						throw new CATPPRAccessError(new java.lang.Exception("WebService error:" + s),"PPRNUIQuery","query_error");
					}
				}
			}
		}

		/* Definition */

		/**
		 * Method to retrieve the Attributes definition.
		 *
		 * @exception CATPPRAccessError
		 * <br><b>Category</b> : technical
		 */
		public virtual LORDELORAttributesDefinitionIF getAttributesDefinition(CATSession iSession,
			string iEnvironment, string iType, string iMask)
		{
			/* trace */
			if (_trace.isTracing(1)) 
			{
				_trace.traceText("LORDELORQueryResultWSModel.getAttributesDefinition(" +
					iEnvironment + ", " + iType + ", " + iMask + ")");
			}

			/* assert */
			assertAdapter();
			assertEnvironment(iEnvironment);
			assertType(iType);

			/* ws call */
			ReplicaHolder holder = new ReplicaHolder();
			// With no mask the definition is requested in "READ" mode.
			ModeClause modeClause = (iMask != null) ? new ModeClause(iMask) : new ModeClause("READ");

			try 
			{
				// Engine errors are converted below into attributes_error, with adapter,
				// environment and type filling message parameters 1 to 3.
				LORDELOREngineControler.getPPRWSEngine().getAttributesDefinition(
					iSession,getAdapter(),iEnvironment,iType,modeClause,holder);
			}
			catch (CATPPRCtrlError e)
			{
				_trace.traceException("LORDELORQueryResultWSModel.getAttributesDefinition(" + iEnvironment + "," + iType + ")",e);
				CATPPRAccessError e1 = new CATPPRAccessError(e,"PPRNUIQuery","attributes_error");
				e1.setParameter(1,getAdapter());
				e1.setParameter(2,iEnvironment);
				e1.setParameter(3,iType);
				throw e1;
			}
			
			/* format output */
			return getAttributesDefImpl(holder, iEnvironment, iType);
		}
		
		/// <summary>
		/// Overridable factory. The default wrapper looks up the class keyed by environment
		/// followed by type inside the returned replica.
		/// </summary>
		public virtual LORDELORAttributesDefinitionIF getAttributesDefImpl(ReplicaHolder iReplicaHolder,
					string iEnvironment, string iType)
		{
			return new PPRWSAttributesDefinition(iReplicaHolder, iEnvironment, iType);
		}

		/* Query */

		/**
		 * Method to transform the criteria in a WS query
		 */
		public virtual SelectExpression getSelectionExpression(LORDELORCriteria criteria)
		{
			// The criteria are serialized to XML by the criteria class's XML application, and that
			// XML becomes the select expression sent to the service.
			SelectExpression selectionExpression = new SelectExpression(
				LORDELORCriteria.getXmlApplication().getXml(criteria,false));
			return selectionExpression;
		}

		/**
		 * Method to get the number of objects found by a query
		 *
		 * @param iSession
		 * <br><b>Role</b> : Session
		 *
		 * @param criteria 
		 * criteria of the query
		 * <br><b>Role</b> : Parameter of the query
		 *
		 * @exception CATPPRAccessError
		 * <br><b>Category</b> : technical, functional
		 */
		public virtual int getQueryObjectsCount(CATSession iSession,LORDELORCriteria criteria)
		{
			/* trace */
			if (_trace.isTracing(1))
			{
				_trace.traceText("LORDELORQueryResultWSModel.getQueryObjectsCount(" + criteria + ")");
			}		
			
			/* assert */
			assertAdapter();
			assertCriteria(criteria);

			/* ws session token */
			string ws = WSRegisterManager.getRegisterManager(iSession).getWebServiceForAdapter(getAdapter());
			SessionToken sessionToken = WSRegisterManager.getRegisterManager(iSession).getSessionToken(getAdapter());

			assertWebServices(ws,sessionToken);
			
			// The registered service name is resolved to a proxy; a service that is not an
			// IPPRGenericServices2 makes this cast throw InvalidCastException, and a null result
			// is rejected by assertProxy.
			IPPRGenericServices2 proxy = (IPPRGenericServices2)CATServiceManager.getInstance().findService(ws);
			
			assertProxy(proxy);

			/* ws call */
			SelectExpression selectionExpression = getSelectionExpression(criteria);
			
			IntHolder intHolder = new IntHolder();
			
			try 
			{
				// The status is checked inside the try, so a service that reports failure in its
				// Status instead of throwing still ends in a CATPPRAccessError.
				Status status = proxy.queryObjectsCount(sessionToken,selectionExpression,intHolder);
				assertStatus(status);
			}
			catch (CATServiceException e)
			{
				_trace.traceException("LORDELORQueryResultWSModel.getQueryObjectsCount(" + criteria + ")",e);
				throw new CATPPRAccessError(e,"PPRNUIQuery","query_error");
			}
					
			// The count is whatever the service stored in the holder; a value of -1 is traced
			// below as "not supported" and returned to the caller unchanged.
			int result = (intHolder != null) ? intHolder.getValue() : -1;

			/* trace */
			if (_trace.isTracing(1))
				if (result == -1)
					_trace.traceText("LORDELORQueryResultWSModel.getQueryObjectsCount(" + 
						criteria + ") not supported !");
				else 	
					_trace.traceText("LORDELORQueryResultWSModel.getQueryObjectsCount(" + 
						criteria + ")=" + result);
						
			return result;
		}

		/* Execution */

		/**
		 * Method to execute a query.
		 *
		 * @exception CATPPRAccessError
		 * <br><b>Category</b> : technical, functional
		 */
		public virtual LORDELORQueryObjectsIF getQueryObjects(CATSession iSession,LORDELORCriteria criteria,
			int startRange,int endRange)
		{
			/* ws call */
			ReplicaHolder holder = getQueryObjectsRH(iSession,criteria,startRange,endRange);
			
			/* format output */
			return new PPRWSQueryObjects(holder, criteria, startRange, endRange);
		}

		/**
		 * Method to build a query
		 */
		public virtual ReplicaHolder getQueryObjectsRH(CATSession iSession,LORDELORCriteria criteria,
			int startRange, int endRange)
		{
			
			/* trace */
			if (_trace.isTracing(1))
			{
				// Same lookup and check steps as getQueryObjectsCount; startRange and endRange are
				// passed to the service unchanged, with no range check here.
				_trace.traceText("LORDELORQueryResultWSModel.getQueryObjectsRH(" +
					criteria + ", " + startRange + 
					", " + endRange + ")");
			}		
			
			/* assert */
			assertAdapter();
			assertCriteria(criteria);

			/* ws session token */
			string ws = WSRegisterManager.getRegisterManager(iSession).getWebServiceForAdapter(getAdapter());
			SessionToken sessionToken = WSRegisterManager.getRegisterManager(iSession).getSessionToken(getAdapter());
			assertWebServices(ws,sessionToken);
			
			IPPRGenericServices2 proxy = (IPPRGenericServices2)CATServiceManager.getInstance().findService(ws);
			
			assertProxy(proxy);

			/* ws call */
			SelectExpression selectionExpression = getSelectionExpression(criteria);

			// The service fills this holder; getQueryObjects wraps it in PPRWSQueryObjects
			// together with the same criteria and range.
			ReplicaHolder holder = new ReplicaHolder();
			
			try 
			{
				Status status = proxy.queryObjects(sessionToken,selectionExpression,startRange,endRange,holder);
				assertStatus(status);
			}
			catch (CATServiceException e)
			{
				_trace.traceException("LORDELORQueryResultWSModel.getQueryObjectsRH(" + criteria + ")",e);
				throw new CATPPRAccessError(e,"PPRNUIQuery","query_error");
			}
			return holder;
		}

		/* Object retrieval */

		/**
		 * Method to get the Select Clause for an object.
		 */
		public virtual SelectClause getObjectSelectClause(CATSession iSession,string iPortalUID)
		{
			// Both parameters are ignored: every object is fetched with the fixed mask
			// "_QUERYMASK". Subclasses can override this to choose a mask per object.
			string selectExp = "_QUERYMASK";
			return new SelectClause("<MaskName>" + selectExp + "</MaskName>");
		}

		/**
		 * Method to get an object from a replica.
		 *
		 * @exception CATPPRAccessError
		 * <br><b>Category</b> : technical, functional
		 */
		public virtual LORDELORObjectModelIF getObject(CATSession iSession,ReplicaHolder iReplicaHolder,
			string iPortalUID)
		{
			// No service call; this only wraps a replica that was already fetched, and the
			// overload below uses it to format its result.
			return new PPRWSObjectModel(iReplicaHolder,iPortalUID);
		}
		
		/**
		 * Method to retrieve an object.
		 *
		 * @exception CATPPRAccessError
		 * <br><b>Category</b> : technical, functional
		 */
		public virtual LORDELORObjectModelIF getObject(CATSession iSession,string iPortalUID)
		{
			/* trace */
			if (_trace.isTracing(1)) _trace.traceText("LORDELORQueryResultWSModel.getObject(" + iPortalUID + ")");

			/* assert */
			assertAdapter();

			/* ws session token */
			string ws = WSRegisterManager.getRegisterManager(iSession).getWebServiceForAdapter(getAdapter());
			SessionToken sessionToken = WSRegisterManager.getRegisterManager(iSession).getSessionToken(getAdapter());
			assertWebServices(ws,sessionToken);
			
			IPPRGenericServices2 proxy = (IPPRGenericServices2)CATServiceManager.getInstance().findService(ws);
			
			assertProxy(proxy);

			/* ws call */
			SelectClause selectionClause = getObjectSelectClause(iSession,iPortalUID);
			ReplicaHolder holder = new ReplicaHolder();

			Identifier @object = new Identifier();
			// The portal UID string is converted to bytes to form the identifier sent to the
			// service.
			@object.setIdentifier(com.ms.vjsharp.lang.StringImpl.getBytes(iPortalUID));

			try 
			{
				Status status = proxy.getObject(sessionToken,@object,selectionClause,holder);
				assertStatus(status);
			}
			catch (CATServiceException e)
			{
				_trace.traceException("LORDELORQueryResultWSModel.getObject(" + iPortalUID + ")",e);
				// Service failures here map to object_retrieval_error instead of the query_error
				// used by the search methods.
				throw new CATPPRAccessError(e,"PPRNUIQuery","object_retrieval_error");
			}
			
			/* format output */
			return getObject(iSession,holder,iPortalUID);
		}
	}
}
