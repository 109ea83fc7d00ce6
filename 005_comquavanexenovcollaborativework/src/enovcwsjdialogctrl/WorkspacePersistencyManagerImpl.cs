/*
 * Creates workspace bookmarks through a web service and decides whether the user may bookmark.
 * Each call resolves the session token registered for the "Workspace" adapter, falling back to a
 * default token made in init, then looks up the generic services proxy registered for that
 * adapter. createBookmark describes the bookmark as a one-instance replica, sends it to
 * createObjects, turns the first returned identifier into a PortalUID and notifies hookup
 * listeners. Until init runs there is no fallback token, so an unregistered token leaves no proxy
 * and createBookmark returns null.
 */
namespace com.quavanex.enovcollaborativeworkspace.enovcwsjdialogctrl
{
	#region Using definitions

	using System;
	using com.ms.vjsharp.lang;
	//-----------------------------------------

	#endregion

	using CATPPRAccessError	= com.quavanex.PPRNBbase.exception.CATPPRAccessError;
	using CATTrace			= com.quavanex.catjsystem.CATTrace;
	using PortalUID			= com.quavanex.PPRNBbase.uid.PortalUID;
	using PortalUIDServices	= com.quavanex.PPRNBbase.uid.PortalUIDServices;
	using CATSession		= com.quavanex.catjsystem.CATSession;
	using LORDELORPersistencyBookmarkManager	= com.quavanex.PPRNBregistry.services.persistency.query.LORDELORPersistencyBookmarkManager;
	using ClassDef			= com.quavanex.catjsystem.catjsyreplica.ClassDef;
	using AttributeDefList	= com.quavanex.catjsystem.catjsyreplica.AttributeDefList;
	using AttributeDef		= com.quavanex.catjsystem.catjsyreplica.AttributeDef;
	using AttributeType		= com.quavanex.catjsystem.catjsyreplica.AttributeType;
	using Instance			= com.quavanex.catjsystem.catjsyreplica.Instance;
	using Replica			= com.quavanex.catjsystem.catjsyreplica.Replica;
	using SessionToken		= com.quavanex.catjwsinfra.SessionToken;
	using CATServiceException	= com.quavanex.catjwsinfra.CATServiceException;
	using CATServiceManager	= com.quavanex.catjwsinfra.CATServiceManager;
	using CATCallbackSource	= com.quavanex.catjdialog.CATCallbackSource;
	using CATHookup			= com.quavanex.catjdialog.CATHookup;
	
	using IdentifierArrayHolder	= com.quavanex.catjwsinfra.IdentifierArrayHolder;
	using IPPRGenericServices2 = com.quavanex.pprgenericws.IPPRGenericServices2;
	using Identifier = com.quavanex.catjwsinfra.Identifier;
	using Status = com.quavanex.catjwsinfra.Status;
	
	using WSRegisterManager	= com.quavanex.PPRNBregistry.services.register.WSRegisterManager;
	using BookmarkSecurityService = com.quavanex.enovcollaborativeworkspace.@internal.BookmarkSecurityService;
	using CATEnvironment = com.quavanex.catjsystem.catjsyenv.CATEnvironment;
	using HookupNotification = com.quavanex.enovcollaborativeworkspace.enovcwsjdialogctrl.ENOVWorkspaceNotification;


	/**
	 * WorkspacePersistencyManagerImpl
	*/
	public partial class WorkspacePersistencyManagerImpl : LORDELORPersistencyBookmarkManager
	{
		//----------------------------
		//	Private methods
		//----------------------------
		
		private	String		_adapter	= "Workspace";
		/// <summary>
		/// Stays null until init runs; used only when the register manager holds no token for the
		/// adapter.
		/// </summary>
		private	SessionToken	_defaultSessionToken	= null;

		private SessionToken getSessionToken( CATSession iSession )
		{
			SessionToken sessionToken = WSRegisterManager.getRegisterManager( iSession ).getSessionToken( _adapter );
			if ( sessionToken == null )
				sessionToken = _defaultSessionToken;
			return sessionToken;
		}

		/// <summary>
		/// Returns null when there is no token or no web service is registered for the adapter, and
		/// createBookmark treats that as nothing to do; the registered service name is the key
		/// given to CATServiceManager.
		/// </summary>
		private static IPPRGenericServices2	getProxy( CATSession iSession, SessionToken sessionToken, String adapter )
		{
			IPPRGenericServices2 proxy = null;
			String strProxyNameService	= WSRegisterManager.getRegisterManager( iSession ).getWebServiceForAdapter( adapter );

			if ( sessionToken != null && strProxyNameService != null )
			{
				proxy = (IPPRGenericServices2)CATServiceManager.getInstance().findService(strProxyNameService);

				if ( _trace.isTracing(1) )
					_trace.traceText(strProxyNameService + " proxy null?" + (proxy == null ? "true" : "false") );
			}
			return proxy;
		}
		
		//----------------------------
		//	LORDELORPersistencyBookmarkManagerIF implementation
		//----------------------------
		/**
		 * Initialize
		 */
		public override void init( CATEnvironment iEnv )
		{
			if ( _trace.isTracing(1) )
				_trace.traceText( "WorkspacePersistencyManagerImpl.init" );
			_adapter		= "Workspace";
			_defaultSessionToken	= new SessionToken();
		}

		/**
		 * Term
		 */
		public override void destroy()
		{
			if ( _trace.isTracing(1) )
				_trace.traceText( "WorkspacePersistencyManagerImpl.destroy" );
		}

		/// <summary>
		/// Returns null when no proxy is found; throws CATPPRAccessError when the service reports a
		/// failed status, raises a CATServiceException, or returns no identifier.
		/// </summary>
		public override PortalUID createBookmark( CATSession iSession, PortalUID uid, String bookmarkName, String iFolderType)
		{
			if ( _trace.isTracing(1) )
				_trace.traceText( "WorkspacePersistencyManagerImpl.createBookmark uid=" + uid );
			
			PortalUID returnUID = null;
			SessionToken sessionToken	= getSessionToken(iSession);
			IPPRGenericServices2 proxy	= getProxy(iSession, sessionToken,_adapter);
					
			if(proxy != null)
			{
				// create the replica
				Replica replica = new Replica("Bookmark");
				// All eight attributes are added before createInstance, and each setValue below
				// uses one of these AttributeDef objects as its key.
				ClassDef classDef = replica.createClassDef("Bookmark");
				AttributeDefList attributes = classDef.getAttributes();
				
				AttributeDef nameAttr = new AttributeDef("DNAME", AttributeType.String);
				attributes.add(nameAttr);
				AttributeDef pathAttr = new AttributeDef("DPATH", AttributeType.String);
				attributes.add(pathAttr);
				AttributeDef ownerAttr = new AttributeDef("DOWNER", AttributeType.String);
				attributes.add(ownerAttr);
				AttributeDef typeAttr = new AttributeDef("DTYPE", AttributeType.String);
				attributes.add(typeAttr); 
				AttributeDef mimeAttr = new AttributeDef("DMIMETYPE", AttributeType.String);
				attributes.add(mimeAttr); 
				AttributeDef checkAttr = new AttributeDef("DCHECK", AttributeType.String);
				attributes.add(checkAttr); 
				AttributeDef folderAttr = new AttributeDef("FOLDERTYPE", AttributeType.String);
				attributes.add(folderAttr); 
				AttributeDef widAttr = new AttributeDef("WID", AttributeType.String);
				attributes.add(widAttr);
				
				Instance instance = classDef.createInstance();
				
				// Name, path, type, MIME type and folder type stay unset when their source is
				// null; owner, check-out state and WID are always set.
				if ( bookmarkName != null )
					instance.setValue(nameAttr, bookmarkName);
				
				if(uid != null)
				{
					// The path holds the full UID string; type and MIME type come from the UID's
					// type and extension.
					instance.setValue(pathAttr, uid.ToString());
					instance.setValue(typeAttr, uid.getType());
					instance.setValue(mimeAttr, uid.getExtension());
				}
				
				instance.setValue(ownerAttr, iSession.getUserID());
				instance.setValue(checkAttr, "NOCHECK-OUT");
				
				if(iFolderType != null)
					instance.setValue(folderAttr, iFolderType);
				
				instance.setValue(widAttr, "foo");
				
				// call the webservice with this replica
				IdentifierArrayHolder ids = new IdentifierArrayHolder();
				try
				{
					// createObjects fills ids through the holder, which is read only after the
					// status check passes.
					Status status	= proxy.createObjects(sessionToken, replica,ids);

					String strStatus = null;
					if ( status != null )
						strStatus = status.getStatus();
					// The check is case-insensitive: a status of "Create FAILED" lowercases to
					// "create failed", which contains "failed" and raises the error; a null status
					// passes.
					if ( strStatus != null && StringImpl.indexOf(StringImpl.toLowerCase(strStatus), "failed") != -1 )
						throw new CATPPRAccessError( new java.lang.Exception( "createBookmark error " + strStatus ),
							"WorkspacePersistency", "createBookmark_error");


				}
				catch(CATServiceException serviceException)
				{
					// Service-layer failures are rethrown as CATPPRAccessError with the same
					// catalog keys, so every failure path here surfaces as one exception type.
					throw new CATPPRAccessError( serviceException,
						"WorkspacePersistency",
						"createBookmark_error");
				}
				
				Identifier[] idList = ids.getValue();
				
				if(idList == null || idList.Length == 0)
				{
					throw new CATPPRAccessError( new java.lang.Exception( "createDocument error ids=" + idList ), 
						"WorkspacePersistency", "createBookmark_error");
				}				
				
				_trace.traceText("createDocument result=" + StringImpl.createString(idList[0].getIdentifier()) );
				// Only the first identifier is used; its value becomes a string and then the
				// returned UID.
				String bookmarkId = StringImpl.createString(idList[0].getIdentifier());
				returnUID = PortalUIDServices.convertToUID( bookmarkId );

				// Hookup une notification au LORDELORTree
				java.util.Vector sendList = new java.util.Vector();
				// Listeners receive a vector with the bookmark name first and its identifier
				// second; WorkspaceTree subscribes onHookup to this notification type.
				sendList.addElement(bookmarkName);
				sendList.addElement(bookmarkId);

				ENOVWorkspaceNotification notification = new ENOVWorkspaceNotification(sendList);
				CATHookup.getHookup(iSession).sendNotification(notification);
			}

			return returnUID;
		}
		/**
		 * isAuthorizedToBookmark
		 */
		public override bool isAuthorizedToBookmark(CATSession iSession, String iFolderType) //throws CATPPRAccessError
		{
			// The current node comes from the session property "SetAsCurrentNode"; with no such
			// node, or one whose ID starts with "root", permission depends only on a folder type
			// being given.
			PortalUID currentUid = (PortalUID)iSession.getProperty("SetAsCurrentNode");
			if ( currentUid != null )
			{
				if ( currentUid.getID().StartsWith("root") )
					return ( iFolderType != null );
				// For any other node the security service decides, and a refusal is thrown as
				// bookmark_notauthorized rather than returned, so this branch returns true
				// whenever it returns.
				bool authorized = BookmarkSecurityService.isAuthorizedToCreateBookmark(iSession, currentUid);
				if ( !authorized )
					throw new CATPPRAccessError(null, "WorkspacePersistency", "bookmark_notauthorized");
				return authorized;
			}
			else
				return (iFolderType != null);
		}
	} // End of class WorkspacePersistencyManagerImpl
}
