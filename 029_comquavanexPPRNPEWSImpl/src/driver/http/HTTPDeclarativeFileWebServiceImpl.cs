using System;
using System.Runtime.CompilerServices;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.quavanex.catjsystem;
using java.io;
using java.text;
using com.quavanex.catjsystem.catjsymonitor;
using java.util;
using com.quavanex.pprgenericws;
using com.quavanex.catjwsinfra;
using com.quavanex.catjwsinfra.catjwsitype;
using com.quavanex.catjsystem.catjsyreplica;
using com.quavanex.pprgenericws.pprvisualdef;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.query;
using com.quavanex.PPRNPEWS.utils;
using com.quavanex.PPRNBregistry.services.adapter;
using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNBregistry.services.document;
using java.net;
using com.quavanex.catjsystem.catjsyxmlapp;
using com.quavanex.PPRNPEWSImpl.driver;

namespace com.quavanex.PPRNPEWSImpl.driver.http
{
	[JavaInterfaces("1;com/quavanex/pprgenericws/IPPRGenericServices2;")]
	public partial class HTTPDeclarativeFileWebServiceImpl : IPPRGenericServices2
	{
        /// <summary>
        /// Replaced by each successful initProperties call.
        /// </summary>
        [JavaFlags(4)]
		public LORDELORSettingAdapter _settingAdapter;
		private const String COMPONENT_NAME = "HTTPDeclarativeFileWebServiceImpl";
		private static CATIMonitor _trace ;
		/// <summary>
		/// Index 0 is READ and index 1 is EDIT. Code throughout uses these indexes as package
		/// names, as Mask values and as the read or edit switch, so the order must not change.
		/// </summary>
		private static String[] environment ={"READ", "EDIT"};
		/// <summary>
		/// Each type name is paired with the numeric code that getQueryType sends as the Type
		/// parameter.
		/// </summary>
		private static String directory_type = "DrtAlbFld";
		private static int iDirType = 2;
		private static String document_type = "DrtAlbFile";
		private static int iDocType = 1;
		private static String projet_type = "DclFile";
		private static int iPRJType = -2;
		private String serverHost;
		private String port;
		/// <summary>
		/// Parses datem values of the form yyyyMMdd, a literal T, then HH:mm:ss.
		/// </summary>
		private static readonly java.text.SimpleDateFormat _dateFormat = new java.text.SimpleDateFormat("yyyyMMdd'T'HH:mm:ss");
		/**
		* Loads the adapter Settings.
		* Returns false when the settings cannot be loaded.
		*/
		[MethodImpl(MethodImplOptions.Synchronized)]
        private  bool initProperties()
		{
			try
			{
				_settingAdapter = LORDELORSettingAdapter.loadSettingAdapter(getAdapterID());

				serverHost = _settingAdapter.getValue("Server");
				port = _settingAdapter.getValue("Port");
			}
			catch (CATPPRAccessError e)
			{
				e.printStackTrace();
				return false;
			}
			return true;
		}
		/**
		* Returns the adapter Name.
		*/
		public static String getAdapterID()
		{
			// This id is the settings key and the first component of every PortalUID built here,
			// so changing it changes every generated identifier.
			return "DeclarativeFile";
		}

		private String getStringValue(String param)
		{
			// Settings are reloaded before every lookup, and an empty string is returned when
			// loading fails.
			if (!this.initProperties())
				return "";

			_trace.traceText(">>DriverWebServiceImpl<< getStringValue(" + param + ")");
			return _settingAdapter.getValue(param);
		}
		private String getServer()
		{
			// The settings are loaded only while serverHost is null. A settings file without a
			// Server value therefore causes a reload on every call.
			if (serverHost == null)
			{
				if (!this.initProperties())
					return "";
			}

			return serverHost;
		}
		private String getPort()
		{
			if (port == null)
			{
				if (!this.initProperties())
					return "";
			}

			return port;
		}
		/// <summary>
		/// Every request and returned download URL uses this scheme.
		/// </summary>
		private String getProtocol()
		{
			return "http";
		}

		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
		public virtual Status getUserInformation(UserNamePassword iUserIdentity, ReplicaHolder oUserEnvironment)
		{
			return new Status("UserInformation OK");
		}
		/// <summary>
		/// Default implementation for the protocol defined in 
		/// "adm"-"All+WebServices+implementations"-"Examples"-"LORDELORServer_Web_Services_1-0.ppt"
		/// slide #22
		/// </summary>
		/// <param name="iUserIdentity"></param>
		/// <param name="iSelectedEnvironment"></param>
		/// <param name="oSessionId"></param>
		/// <returns></returns>
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
		public virtual Status sessionLogin(UserNamePassword iUserIdentity, com.quavanex.catjsystem.catjsyreplica.Replica iSelectedEnvironment, SessionTokenHolder oSessionId)
		{
			// The encrypted password is appended as returned, while the user name goes through
			// URLEncoder.
			String enCryptedPwd=CryptBlackBox.cryptPassword(iUserIdentity.getUserPassword());	
			String requestString = this.getProtocol() + "://" + this.getServer()  + ":" + this.getPort() + "/Logon?" 
      + "User=" + URLEncoder.encode(iUserIdentity.getUserName()) 
      + "&Pwd=" + enCryptedPwd + "&ImplId=dect";

			CATXMLNode rootNode = sendRequest(requestString);
			// The error check runs first, so a server ERROR response returns its key and message
			// instead of the generic KO.
			Status status = this.getErrorStatus(rootNode);
			if (status != null)
				return status;

			if( _trace.isTracing(1) ) _trace.traceText("Root Node=" + rootNode);
			if (rootNode != null)
			{
				CATXMLNode typeNode = rootNode.getFirstChild();
				// The first child must be the type node, and then all children are scanned. If a
				// tag repeats, the last sessionID or logon value wins.
				if (typeNode != null && StringImpl.equals(typeNode.getTag(), ("type")))
				{
					java.util.Enumeration nodeEnum = rootNode.getChildren();
					String valueSessionID = null;
					String valueLogon = null;
					if (nodeEnum != null)
					{
						while (nodeEnum.hasMoreElements())
						{
							CATXMLNode node = (CATXMLNode)nodeEnum.nextElement();
							if (StringImpl.equals(node.getTag(), ("sessionID")))
								valueSessionID = node.getAttributeValue("value");
							if (StringImpl.equals(node.getTag(), ("logon")))
								valueLogon = node.getAttributeValue("value");
						}
						// The session id is masked in the trace, which shows only whether one was
						// present.
						_trace.traceText("sessionID=" + (valueSessionID != null ? "<hidden>" : null) + " status=" + valueLogon);
						// Login succeeds only when the logon value is exactly "0". Any other
						// value, a missing value or a null response gives KO.
						if (valueLogon != null && StringImpl.equals(valueLogon, ("0")))
						{
							SessionToken sessionId = new SessionToken(valueSessionID);
							oSessionId.setValue(sessionId);
							return new Status("sessionLogin OK");
						}
					}
				}
			}
			return new Status("sessionLogin KO");
		}
		/// <summary>
		/// Default implementation for the protocol defined in 
		/// "adm"-"All+WebServices+implementations"-"Examples"-"LORDELORServer_Web_Services_1-0.ppt"
		/// slide #23
		/// </summary>
		/// <param name="rootNode"></param>
		/// <returns></returns>
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
		private Status getErrorStatus(CATXMLNode rootNode)
		{
			// Returns null unless the first child is <type value="ERROR">, and also returns null
			// for a null root. On an error, the last key and message children form the text, for
			// example key 12 and message "denied" give "(12) denied". A missing key or message
			// appears as null in the text.
			Status status = null;

			if (_trace.isTracing(1) ) _trace.traceText("Root Node=" + rootNode);
			if (rootNode != null)
			{
				CATXMLNode typeNode = rootNode.getFirstChild();
				if (typeNode != null && StringImpl.equals("type", typeNode.getTag()) && StringImpl.equals("ERROR", typeNode.getAttributeValue("value")))
				{
					CATXMLNode node = null;
					String valueKey = null;
					String valueMessage = null;
					java.util.Enumeration nodeEnum = rootNode.getChildren();
					if (nodeEnum != null)
						while (nodeEnum.hasMoreElements())
						{
							node = (CATXMLNode)nodeEnum.nextElement();
							if (StringImpl.equals("key", node.getTag()))
								valueKey = node.getAttributeValue("value");
							else
								if (StringImpl.equals("message", node.getTag()))
								valueMessage = node.getAttributeValue("value");
						}
					status = new Status("(" + valueKey + ") " + valueMessage);
				}
			}
			return status;
		}
		/// <summary>
		/// Default implementation for the protocol defined in 
		/// "adm"-"All+WebServices+implementations"-"Examples"-"LORDELORServer_Web_Services_1-0.ppt"
		/// slide #24
		/// </summary>
		/// <param name="iSessionId"></param>
		/// <returns></returns>
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
		public virtual Status sessionLogout(SessionToken iSessionId)
		{
			// A null token returns KO without sending any request.
			if (iSessionId != null)
			{
				String requestString = this.getProtocol() + "://" + this.getServer()  + ":" + this.getPort() + "/Logout?" 
        + "SessionID=" + iSessionId.getSessionId();

				CATXMLNode rootNode = sendRequest(requestString);
				Status status = this.getErrorStatus(rootNode);
				if (status != null)
					return status;
				if (rootNode != null)
				{
					CATXMLNode typeNode = rootNode.getFirstChild();
					if (typeNode != null
						&& StringImpl.equals(typeNode.getTag(), ("type")))
					{
						java.util.Enumeration nodeEnum = rootNode.getChildren();
						if (nodeEnum != null)
						{
							String valueLogout = null;
							while (nodeEnum.hasMoreElements())
							{
								CATXMLNode node = (CATXMLNode)nodeEnum.nextElement();
								if (StringImpl.equals(node.getTag(), ("logout")))
									valueLogout = node.getAttributeValue("value");
							}
							// Logout succeeds only when the logout value is exactly "0".
							if (valueLogout != null && StringImpl.equals(valueLogout, "0"))
								return new Status("sessionLogout OK");
						}
					}
				}
			}
			return new Status("sessionLogout KO");
		}
		/// <summary>
      /// Get the list of packages.
      /// </summary>
      /// <param name="iSessionId">Session token</param>
      /// <param name="oPackages">Hold  data about packages</param>
      /// <returns>Returns the status of the operation.</returns>
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
		public virtual Status getPackagesDefinition(SessionToken iSessionId, PackageDefinitionArrayHolder oPackages)
		{
			// Builds one package per environment entry, in the order READ then EDIT. The alias
			// comes from the catalog key "<name>.Alias" and falls back to the raw name, and the
			// identifier bytes are the name's bytes.
			if (iSessionId != null && iSessionId.getSessionId() != null)
			{

				PackageDefinition[] packages = new PackageDefinition[environment.Length];
				CATSession session = CATSession.getCurrentSession();
				CATMessageCatalog catalog = session.getMessageCatalog();
				for (int i = 0; i < environment.Length; i++)
				{
					packages[i] = new PackageDefinition();
					String labelPackage = catalog.get("MetaDataDeclarativeFile", environment[i] + ".Alias");
					if (labelPackage == null)
						labelPackage = environment[i];
					packages[i].setAlias(labelPackage);
					packages[i].setIdentifier(new PackageIdentifier(environment[i], StringImpl.getBytes(environment[i])));
				}
				oPackages.setValue(packages);
				return new Status("getPackagesDefinition OK");
			}
			return new Status("getPackagesDefinition KO");
		}

		/// <summary>
		/// Get the list of query/result types for the specified packages.
		/// This is mandatory to call 
		/// --- queryObjects --- 
		/// and 
		/// --- getObjects --- 
		/// web services.
		/// February 2004 Implementation.
		/// </summary>
		/// <param name="iSessionId">Session token</param>
		/// <param name="iPackages">Hold  the selected packages</param>
		/// <param name="oTypes">Holds data about the types</param>
		/// <returns>Returns the status of the operation.</returns>
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
		public virtual Status getClassesShortDefinition(SessionToken iSessionId, PackageIdentifier[] iPackages, ClassIdentifierArrayHolder oTypes)
		{
			// Only the first package is examined, and its name must be "default" or "details". Any
			// other name, including READ or EDIT, gives KO.
			if (iSessionId != null && iSessionId.getSessionId() != null && iPackages != null && iPackages.Length>0)
			{
				ClassIdentifier[] types = null;
				CATSession session = CATSession.getCurrentSession();
				if(StringImpl.equals(iPackages[0].getName(), "default"))  //read mode
				{
					types = new ClassIdentifier[3];
					types[0] = new ClassIdentifier(session.getMessageCatalog().get("MetaDataDeclarativeFile", directory_type+".Alias"), StringImpl.getBytes(directory_type));
					types[1] = new ClassIdentifier(session.getMessageCatalog().get("MetaDataDeclarativeFile", document_type+".Alias"), StringImpl.getBytes(document_type));
					types[2] = new ClassIdentifier(session.getMessageCatalog().get("MetaDataDeclarativeFile", projet_type+".Alias"), StringImpl.getBytes(projet_type));
				}
				else if(StringImpl.equals(iPackages[0].getName(), "details"))  //details mode
				{
					types = new ClassIdentifier[2];
					types[0] = new ClassIdentifier(session.getMessageCatalog().get("MetaDataDeclarativeFile", directory_type+".Alias"), StringImpl.getBytes(directory_type));
					types[1] = new ClassIdentifier(session.getMessageCatalog().get("MetaDataDeclarativeFile", document_type+".Alias"), StringImpl.getBytes(document_type));
				}
				if(types != null)
				{
					oTypes.setValue(types);
					return new Status("getClassesShortDefinition OK");
				}
			}
			return new Status("getClassesShortDefinition KO");
		}

    [JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
    public virtual Status getClassDefinition(SessionToken iSessionId, ClassIdentifier iClassId, ReplicaHolder oClassDefinition)
		{
			return new Status("getClassDefinition KO");
		}
		/// <summary>
		/// Get the list of attributes definitions for the specified type.
		/// Every time the type can be following exceptionaly the product:
		/// --- Product --- 
		/// hence no extension is specified.
		/// February 2004 Implementation.
		/// </summary>
		/// <param name="iType">The atomic type. Can not be null.</param>
		/// <returns>Returns the status of the operation.</returns>
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
		public virtual Status getAttributesDefinition(SessionToken iSessionId, ClassIdentifier iType, ClassIdentifier[] iExtensions, ModeClause iModeClause, ReplicaHolder oAttributes)
		{   
			if (iSessionId != null && iSessionId.getSessionId() != null)
			{
				// iType must not be null, because it is dereferenced before any check. A null pkID
				// gives a null package id, which matches neither branch in
				// get_AttributesDefinition.
				sbyte[] pkID = iType.getpkID();
				String packageID = (pkID != null) ? StringImpl.createString(pkID) : null;
				Replica attDefs=new Replica("getAttributesDefinition");
				get_AttributesDefinition(packageID, iType.getName(), iModeClause, attDefs);
				oAttributes.setValue(attDefs);
				return new Status("getAttributesDefinition OK");
			}
			return new Status("getAttributesDefinition KO");
		}
		/// <summary>
		/// Get the list of attributes definitions for the specified types.
		/// Every time the type could be following exceptionaly the product:
		/// --- Product --- 
		/// hence no extension is specified.
		/// February 2004 Implementation.
		/// </summary>
		/// <param name="iTypes">The list of types. Can not be null or empty.</param>
		/// <returns>Returns the status of the operation.</returns>
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
		public virtual Status getAttributesDefinitions(SessionToken iSessionId, ClassAndExtensions[] iTypes, ModeClause iModeClause, ReplicaHolder oAttributes)
		{   
			return new Status("getAttributesDefinitions KO");
		}
		/// <summary>
		/// Get the attributes display characteristics (editable, visible).
		/// The result must be sorted.
		/// February 2004 Implementation.
		/// </summary>
		/// <param name="iType">The type to load. Can not be null.</param>
		/// <param name="oAttributes">Returns the types . Can not be null.</param>
		/// <param name="oDisplayCharacteristics">Returns information about display 
		///         characteristics for the defined data. Can not be null.</param>
		/// <returns>Returns the status of the operation.</returns>
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
		public virtual Status getAttributesDisplayDefinition(SessionToken iSessionId, ClassIdentifier iType, ClassIdentifier[] iExtensions, ModeClause iModeClause, ReplicaHolder oAttributes, LORDELORDisplayDefinitionHolder oDisplayCharacteristics)
		{ 
			return new Status("getAttributesDisplayDefinition KO");
		}
		/// <summary>
		/// Get the attributes display characteristics (editable, visible).
		/// The result must be sorted.
		/// February 2004 Implementation.
		/// </summary>
		/// <param name="iTypes">The list of types to load. Can not be null.</param>
		/// <param name="oAttributes">Returns the list of attributes.Can not be null.</param>
		/// <param name="oDisplayCharacteristics">Returns information about display characteristics 
		/// for the defined data. Can not be null.</param>
		/// <returns>Returns the status of the operation.</returns>
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
		public virtual Status getAttributesDisplayDefinitions(SessionToken iSessionId, ClassAndExtensions[] iTypes, ModeClause iModeClause, ReplicaHolder oAttributes, LORDELORDisplayDefinitionArrayHolder oDisplayCharacteristics)
		{
			return new Status("getAttributesDisplayDefinitions KO");
		}
		/// <summary>
		/// Creates an object with the attributes set of lists.
		/// Only attributes identified in oAttributes will be set.
		/// February 2004 Implementation.
		/// </summary>
		/// <param name="iData">Hold the attribute list with values each attribute. Can not be null.</param>
		/// <param name="oObjectIdentifier">The identifier of the created object. Can not be null.</param>
		/// <returns>Returns the status of the operation.</returns>
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
		public virtual Status createObject(SessionToken iSessionId, com.quavanex.catjsystem.catjsyreplica.Replica iData, IdentifierHolder oObjectIdentifier)
		{
			return new Status("createObject KO");
		}
		/// <summary>
		/// Creates multiple objects with the attributes set of lists.
		/// Only attributes identified in iData.attributes will be set.
		/// February 2004 Implementation.
		/// </summary>
		/// <param name="iData">Holds list of attribute list with values each attribute
		/// and the requested output.</param>
		/// <param name="oObjectIdentifiers">The list of the identifier of created objects.</param>
		/// <returns>Returns the status of the operation.</returns>
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
		public virtual Status createObjects(SessionToken iSessionId, com.quavanex.catjsystem.catjsyreplica.Replica iData, IdentifierArrayHolder oObjectIdentifiers)
		{
			return new Status("createObjects KO");
		}
		/// <summary>
		/// Delete an object with its identifier.
		/// February 2004 Implementation.
		/// </summary>
		/// <param name="iObjectIdentifier">The object identifier. Can not be null.</param>
		/// <returns>Returns the status of the operation.</returns>
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
		public virtual Status deleteObject(SessionToken iSessionId, Identifier iObjectIdentifier)
		{
			return new Status("deleteObject KO");
		}
		/// <summary>
		/// Delete multiple objects with their identifiers.
		/// February 2004 Implementation.
		/// </summary>
		/// <param name="iObjectIdentifiers">The objects identifiers. Can not be null.</param>
		/// <returns>Returns the status of the operation.</returns>
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
		public virtual Status deleteObjects(SessionToken iSessionId, Identifier[] iObjectIdentifiers)
		{
			return new Status("deleteObjects KO");
		}
		/// <summary>
		/// Update multiple objects with the attributes set of lists.
		/// Only attributes identified in iData.attributes will be set.
		/// February 2004 Implementation.
		/// </summary>
		/// <param name="iData">Holds list of attribute list with values each attribute.</param>
		/// <returns>Returns the status of the operation.</returns>
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
		public virtual Status updateObjects(SessionToken iSessionId, com.quavanex.catjsystem.catjsyreplica.Replica iData)
		{
			return new Status("updateObjects KO");
		}

		/// <summary>
		/// Gets the attributes values of a CATPPRObject.
		/// February 2004 Implementation.
		/// </summary>
		/// <param name="iObjectIdentifier">Object identifier. Can not be null.</param>
		/// <param name="iSelectClause">Select Clause for attributes. Can not be null.
		/// If '*', returns all the attributes. If empty string "", returns the id of the
		/// object.
		/// </param>
		/// <param name="oResults">Holds the attribute list and values. Can not be null.</param>
		/// <returns>Returns the status of the operation.</returns>
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
		public virtual Status getObject(SessionToken iSessionId, Identifier iObjectIdentifier, SelectClause iSelectClause, ReplicaHolder oResults)
		{
			if (iSessionId != null && iSessionId.getSessionId() != null)
			{
				// An identifier that does not convert to a uid gives KO. iObjectIdentifier itself
				// must not be null.
				PortalUID uid = PortalUIDServices.convertToUID( StringImpl.createString(iObjectIdentifier.getIdentifier()));
				if(uid != null)
				{
          CATXMLNode rootNode = null;
					String do_id = uid.getID();
					String mask_clause = getMaskFromSelectExpression(iSelectClause);
					String env = null;
					// Only the mask clause "_TREEMASK" selects READ. Any other clause selects
					// EDIT, including null when the select clause has no <MaskName> tag.
					if( StringImpl.equals("_TREEMASK", mask_clause) )
						env = environment[0];
					else
						env = environment[1];
					//read/edit normalization

					_trace.traceText("getObject _id=" + do_id + " Type=" + uid.getType() + " Mask=" + env + " mask_clause=" + mask_clause);
					String requestString = null;
					// A "root" identifier is never sent to the server. A one-entry response is
					// built locally with path type -1 carrying the Nickname parameter and the full
					// uid string, and build_replicaFromXML maps that type back to a row. The mask
					// is forced to READ here.
					if( StringImpl.equals(do_id, ("root")) )
					{   //expand-case
						env=environment[0];
						rootNode = new CATXMLNode("response");
						rootNode.setAttr("version", 1);
						CATXMLNode pathListNode = new CATXMLNode("pathlist");
						CATXMLNode pathNode = new CATXMLNode("path");
						pathNode.setAttr("type", -1);
						java.util.Hashtable parameters = uid.extractParameters();
						String nickName = (String) parameters.@get("Nickname");
						pathNode.setAttr("name", nickName);
						pathNode.setAttr("uid", uid.ToString());
						pathListNode.addChild(pathNode);
						rootNode.addChild(pathListNode);
					}
					else
					{
						requestString = this.getProtocol() + "://" + this.getServer()  + ":" + this.getPort() + "/GetProperties?" 
							+ "SessionID=" + iSessionId.getSessionId() 
							+ "&Path=" + URLEncoder.encode(do_id)
							+ "&Mask=" + env;

						rootNode = sendRequest(requestString);
					}

					// The locally built root response has no type node, so getErrorStatus returns
					// null for it and only server responses can produce an error status here.
					Status status = this.getErrorStatus(rootNode);
					if (status != null)
						return status;
					if (rootNode != null )
					{
						Replica replica = new Replica("getObject Result");
						// Anything that is not the directory type is treated as a document, which
						// decides whether build_replicaFromXML adds a Size attribute in EDIT mode.
						String outType=document_type;
						if(StringImpl.equals(uid.getType(), directory_type))
							outType=directory_type;
						build_replicaFromXML(rootNode, env, outType, uid.getType(), replica);
						oResults.setValue(replica);
						return new Status("getObject OK");
					}
				}
			}
			return new Status("getObject KO");
		}
		/// <summary>
		/// Gets the attributes values of the objects.
		/// February 2004 Implementation.
		/// </summary>
		/// <param name="iIdentifiers">The objects identifiers. Can not be null.</param>
		/// <param name="iSelectClause">Select Clause for attributes. Can not be null.
		/// If '*', returns all the attributes. If empty, returns the id of the objects.
		/// </param>
		/// <param name="oResults">Holds for each identifier the attribute list and
		/// their values. Can not be null.</param>
		/// <returns>Returns the status of the operation.</returns>
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
		public virtual Status getObjects(SessionToken iSessionId, Identifier[] iIdentifiers, SelectClause iSelectClause, ReplicaHolder oResults)
		{   
			return new Status("getObjects KO");

		}
		
		/// <summary>
		/// Get the number of CATPPRObject meeting the criteria
		/// specified in iSelectExpression parameter.
		/// February 2004 Implementation.
		/// </summary>
		/// <param name="iSelectExpression"> The XML expression used for searching, containing all the selection criteria. 
		///										This parameter shouldn't be null. </param>
		/// <param name="oResultsCount"> The number of objects found as a result of the query. </param>
		/// <returns> The status of the query. </returns> 
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
		public virtual Status queryObjectsCount(SessionToken iSessionId, SelectExpression iSelectExpression, IntHolder oResultsCount)
		{
			if (iSessionId != null && iSessionId.getSessionId() != null)
			{
                // Reports -1 with an OK status and never contacts the server.
                oResultsCount.setValue(-1);
				return new Status("queryObjectsCount OK");
			}
			return new Status("queryObjectsCount KO");
		}
		/// <summary>
		/// Query the repository, with criteria and order by.
		/// February 2004 Implementation.
		/// </summary>
		/// <param name="iSelectExpression">The XML expression of restriction and sorting. Can not be null.</param>
		/// <param name="oResults">Holds It for each result the attribute list and
		/// their values. Can not be null.</param>
		/// <returns>Returns the status of the operation.</returns>
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
		public virtual Status queryObjects(SessionToken iSessionId, SelectExpression iSelectExpression, int StartRange, int EndRange, ReplicaHolder oResults)
		{
			if (iSessionId != null && iSessionId.getSessionId() != null)
			{
				_trace.traceText("SelectExpression="+iSelectExpression.getValue());
				// The select expression must be present and parse as criteria XML.
				LORDELORCriteria crit = LORDELORCriteria.readCriteria(new StringReader(iSelectExpression.getValue()));
				_trace.traceText("SearchType="+crit.getSearchType() + " SIMPLE="+LORDELORCriteria.SIMPLE);
				String sImgName=null;
				// Only a SIMPLE search or search type 6 yields a name to search for, and type 6
				// uses only the first condition on Name. Any other search type leaves sImgName
				// null and returns KO without sending a request.
				switch(crit.getSearchType())
				{
					case LORDELORCriteria.SIMPLE:
						sImgName = crit.getSearchString();
						break;
					case 6:
						java.util.Vector content=crit.getConditionsOn("Name");
						if (!(content.isEmpty()))
						{
							LORDELORCriteriaCondition condition = (LORDELORCriteriaCondition)content.firstElement();
							sImgName = condition.getOperand();
						}
						break;
				}

				if(sImgName != null)
				{
					int nb_contexts = crit.getNumContexts();
					String path_value = null;
					// Only the first context's root id is sent as Path, and any further contexts
					// are ignored.
					if (nb_contexts != 0)
					{
						LORDELORCriteriaContext ctx = crit.getContextAt(0);
						path_value = ctx.getRootId();
					}                

					int MAX = getMaxQueryResult();

					java.lang.StringBuffer sbRequestString = new java.lang.StringBuffer( this.getProtocol() + "://" + this.getServer() + ":" + this.getPort() + "/GetChildren?"
																	+ "SessionID=" + iSessionId.getSessionId() 
                                  + "&" + "Type=" + getQueryType(crit.getTypeName()) 
																	+ "&Criteria=" + URLEncoder.encode(sImgName)
																	+ "&Mask=" + URLEncoder.encode(crit.getEnvironment())
																	+ "&Level=-1");


					if (path_value != null)
						sbRequestString.append("&Path=" + URLEncoder.encode(path_value));


					LORDELORCriteriaSort primarySort = crit.getNumSorts() != 0 ? crit.getSortAt(0) : null;
					// The Max cap depends on where the sort happens. Sorting is done locally after
					// the fetch, so when a sort is requested, cutting the fetch at EndRange+1
					// would sort only a truncated prefix. In that case, and when EndRange is -1,
					// only the configured MAX applies, and a MAX of -1 sends no Max at all.
					if (EndRange == -1 || primarySort != null)
					{
						if (MAX != -1)
							sbRequestString.append("&Max=" + MAX); 
					}
					else
					{
						// Without a sort, EndRange+1 entries are fetched, capped by MAX. For
						// example, EndRange 49 with MAX 30 sends Max=30, and EndRange 49 with MAX
						// -1 sends Max=50. StartRange is never sent, so results always start from
						// the first entry.
						if (MAX == -1)
							sbRequestString.append("&Max=" + (EndRange + 1)); 
						else
							sbRequestString.append("&Max=" + java.lang.Math.min(MAX, EndRange + 1)); 
					}

          String requestString = sbRequestString.ToString();

					CATXMLNode node = sendRequest(requestString);
					Status status = this.getErrorStatus(node);
					if (status != null)
						return status;
					if (node != null )
					{
						Replica replica=new Replica("queryObjects Result");
          

						// The criteria type name serves as both the type tested for Size and the
						// class name of the result rows.
						build_replicaFromXML(node, crit.getEnvironment(), crit.getTypeName(), crit.getTypeName(), replica);

						oResults.setValue(replica);
						// Only the first sort is applied, and it reorders the replica already
						// stored in oResults.
						if(primarySort !=null)
						{
							LORDELORReplicaSortServices sorter=new LORDELORReplicaSortServices(oResults, crit.getTypeName());
							sorter.sort(primarySort.getAttributeName(), primarySort.getAscending());
						}
						return new Status("queryObjects OK");
					}
				}
			}
			return new Status("queryObjects KO");
		}
		/// <summary>
		/// Returns the num of objects expanded from iStartObjectIdentifier 
		/// using iRelationName, iDirection and iNumberOfLevels.
		/// March 2004 Implementation.
		/// </summary>
		/// <param name="iStartObjectIdentifier"> Start Identifier Object</param>
		/// <param name="iRelationName"> The relation to expand like "derivation" or 
		/// "CatalogElementToCatElement"</param>
		/// <param name="iDirection"> Direction Enumeration Expand Object(FROM) or
		/// Where used Object(TO)</param>
		/// <param name="iSelectExpression"> The XML expression used for searching, containing all the selection 
		/// criteria.
		/// This parameter shouldn't be null. It is the expression of restriction and sorting 
		/// on the result left part.</param>
		/// <param name="iNumberOfLevels">The number of Levels to expand. If '-1' take all levels
		/// from iStartObject</param>
		/// <param name="oNumberOfEntities">The number of expanded objects.</param>
		/// <returns> The status of the query. </returns> 
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
		public virtual Status expandObjectCount(SessionToken iSessionId, Identifier iStartObjectIdentifier, String iRelationName, DirEnum iDirection, SelectExpression iSelectExpression, int iNumberOfLevels, IntHolder oNumberOfEntities)
		{   
			return new Status("expandObjectCount KO");
		}

		/// <summary>
		/// Expand a specific relation from an identifier into a subtree returned as a XML 
		/// content. In this case, the XML returned does not contain anything and iStartObject
		/// will be returned as it is.
		/// The client is assumed to have already sent a sort with level 0 entities.
		/// March 2004 Implementation.
		/// </summary>
		/// <param name="iStartObjectIdentifier"> Start Identifier Object</param>
		/// <param name="iRelationName"> The relation to expand like "derivation" or 
		/// "CatalogElementToCatElement"</param>
		/// <param name="iDirection"> Direction Enumeration Expand Object(FROM) or
		/// Where used Object(TO)</param>
		/// <param name="iSelectExpression"> The XML expression used for searching, containing all the selection 
		/// criteria.
		/// This parameter shouldn't be null. It is the expression of restriction and sorting 
		/// on the result left part.</param>
		/// <param name="iNumberOfLevels">The number of Levels to expand. If '-1' take all levels
		/// from iStartObject</param>
		/// <param name="oResults">Resulting Replica .Used if oNumberOfEntities=null</param>
		/// <returns>Returns the status of the operation.</returns>
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
		public virtual Status expandObject(SessionToken iSessionId, Identifier iStartObjectIdentifier, String iRelationName, DirEnum iDirection, SelectExpression iSelectExpression, int iNumberOfLevels, ReplicaHolder oResults)
		{   
			if (iSessionId != null && iSessionId.getSessionId() != null)
			{
				// The start identifier must convert to a uid, because the trace below dereferences
				// it before any check.
				PortalUID uid = PortalUIDServices.convertToUID( StringImpl.createString(iStartObjectIdentifier.getIdentifier()));
				_trace.traceText("expandObject Object=" + uid.ToString() 
												+ " SelectExpression=" + iSelectExpression.getValue() + " iNumberOfLevels=" + iNumberOfLevels);

				String requestString = null;
				// Expanding "root" calls GetRoot with Type=3 and the READ mask, and sends no
				// level, so iNumberOfLevels has no effect in this case.
				if( StringImpl.equals(uid.getID(), ("root")))
					requestString = this.getProtocol() + "://" + this.getServer()  + ":" + this.getPort() + "/GetRoot?" 
									+ "SessionID=" + iSessionId.getSessionId() 
									+ "&Mask=" + environment[0] + "&Type=3";
				else
				{   
					LORDELORCriteria crit = LORDELORCriteria.readCriteria(new StringReader(iSelectExpression.getValue()));
					// The level count sent to the server is one less than requested, except -1,
					// which is sent unchanged. For example, 1 sends Level=0 and 3 sends Level=2.
					if (iNumberOfLevels != -1)
						iNumberOfLevels--;
					int list_mode=0;
					String nested="Path=" + URLEncoder.encode(uid.getID())
						+"&Type=2" + "&Mask=" + environment[0] + "&Level=" + iNumberOfLevels
             // to return all entries in sorted order
						+"&Sort=" + java.lang.Integer.toString(list_mode);
					requestString = this.getProtocol() + "://" + this.getServer()  + ":" + this.getPort() + "/GetChildren?" 
						+ "SessionID=" + iSessionId.getSessionId() + "&" + nested;   

				}

				CATXMLNode rootNode = sendRequest(requestString);
				Status status = this.getErrorStatus(rootNode);
				if (status != null)
					return status;
				if (rootNode != null)
				{
					Replica replica=new Replica("expandObject Result");
					// Expansion results are always built in READ mode, so Modified and Size are
					// never included. Every row goes into one class named "ExpandResult".
					build_replicaFromXML(rootNode, environment[0], "ALL", "ExpandResult", replica);
					oResults.setValue(replica);
					return new Status("expandObject OK");
				}
			}
			return new Status("expandObject KO");
		}
		/// <summary>
		/// Returns the number of objects expanded from iStartObjectIdentifiers 
		/// using iRelationName, iDirection and iNumberOfLevels.
		/// March 2004 Implementation.
		/// </summary>
		/// <param name="iStartObjectIdentifiers"> Start Identifier Objects</param>
		/// <param name="iRelationName"> The relation to expand like "derivation" or 
		/// "CatalogElementToCatElement"</param>
		/// <param name="iDirection"> Direction Enumeration Expand Object(FROM) or
		/// Where used Object(TO)</param>
		/// <param name="iSelectExpression"> The XML expression used for searching, containing all the selection 
		/// criteria.
		/// This parameter shouldn't be null. It is the expression of restriction and sorting 
		/// on the result left part.</param>
		/// <param name="iNumberOfLevels">The number of Levels to expand. If '-1' take all levels
		/// from iStartObject</param>
		/// <param name="oNumberOfEntities">The number of expanded objects.</param>
		/// <returns> The status of the query. </returns> 
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
		public virtual Status expandObjectsCount(SessionToken iSessionId, Identifier[] iStartObjectIdentifiers, String iRelationName, DirEnum iDirection, SelectExpression iSelectExpression, int iNumberOfLevels, IntHolder oNumberOfEntities)
		{   
			return new Status("expandObjectsCount KO");
		}
		/// <summary>
		/// Expand a specific relation from one to many identifiers into a 
		/// subtree returned as a XML content.
		/// March 2004 Implementation.
		/// </summary>
		/// <param name="iStartObjectIdentifiers"> Start List Identifier Object</param>
		/// <param name="iRelationName"> The relation to expand like "derivation" or 
		/// "CatalogElementToCatElement"</param>
		/// <param name="iDirection"> Direction Enumeration Expand Object(FROM) or
		/// Where used Object(TO)</param>
		/// <param name="iSelectExpression"> The XML expression used for searching, containing all the selection 
		/// criteria.
		/// This parameter shouldn't be null. It is the expression of restriction and sorting 
		/// on the result left part.</param>
		/// <param name="iNumberOfLevels">The number of Levels to expand. If '-1' take all levels
		/// from iStartObject</param>
		/// <param name="oResults">Resulting Replica.</param>
		/// <returns>Returns the status of the operation.</returns>
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
		public virtual Status expandObjects(SessionToken iSessionId, Identifier[] iStartObjectIdentifiers, String iRelationName, DirEnum iDirection, int iNumberOfLevels, SelectExpression iSelectExpression, ReplicaHolder oResults)
		{   
			return new Status("expandObjects KO");
		}
		/// <summary>
		/// Returns the document corresponding to the referenced object.
		/// February 2004 Implementation.
		/// </summary>
		/// <param name="iObjectIdentifier">The identifier for the object. Can not be null.</param>
		/// <param name="oStreamedDocument">Holds the type of document and the bytes Array of the 
		/// content of the document. Can not be null.</param>
		/// <returns>Returns the status of the operation.</returns>
		[Obsolete(null, false)]
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
		public virtual Status getDocumentStream(SessionToken iSessionId, Identifier iObjectIdentifier, ReplicaHolder oStreamedDocument)
		{
			return new Status("getDocumentStream KO");
		}
		/// <summary>
		/// Returns the document corresponding to the referenced object.
		/// February 2004 Implementation.
		/// </summary>
		/// <param name="iObjectIdentifier">The identifier for the object. Can not be null.</param>
		/// <param name="oMime">Holds the type of document and the bytes Array of the 
		/// content of the document. Can not be null.</param>
		/// <param name="oStreamedDocument">Stream of bytes containing the document. Can not be null.</param>
		/// <returns>Returns the status of the operation.</returns>
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
		public virtual Status getDocumentStream1(SessionToken iSessionId, Identifier iObjectIdentifier, MimeInfoHolder oMime, ReplicaHolder oStreamedDocument)
		{   
			return new Status("getDocumentStream1 KO");
		}
		/// <summary>
		/// Gets the URL to a document present in the object repository.
		/// February 2004 Implementation.
		/// </summary>
		/// <param name="iObjectIdentifier">The identifier for the object.</param>
		/// <param name="oDocumentURL">Returns the URL of the document.</param>
		/// <returns> this method returns the status of the operation.</returns>
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
		public virtual Status getDocumentURL(SessionToken iSessionId, Identifier iObjectIdentifier, StringHolder oDocumentURL)
		{
			if (iSessionId != null && iSessionId.getSessionId() != null)
			{
				PortalUID uid = PortalUIDServices.convertToUID( StringImpl.createString(iObjectIdentifier.getIdentifier()));
				if(uid != null)
				{
					String path=uid.getID();
					// No request is sent here. The returned URL embeds the session id, so it stays
					// usable only while the session does.
					String requestString = this.getProtocol() + "://" + this.getServer()  + ":" + this.getPort() + "/Download?" 
            + "SessionID=" + iSessionId.getSessionId() 
            + "&Path=" + URLEncoder.encode(path);
					_trace.traceText("DocumentURL Path="+path);

					oDocumentURL.setValue(requestString);
					return new Status("getDocumentURL OK");
				}
			}
			return new Status("getDocumentURL KO");
		}
		/// <summary>
		/// Get the expression between tags <MaskName></MaskName>
		/// </summary>
		/// <param name="exp"> expression </param>
		/// <returns> The expression between tags  </returns> 
		[JavaFlags(12)]
        public static String getMaskFromSelectExpression(SelectClause exp)
		{
			// Returns the trimmed text between the first <MaskName> and the first </MaskName>, for
			// example "<MaskName> _TREEMASK </MaskName>" gives "_TREEMASK". It returns null when
			// the opening tag is missing, or when the closing tag is missing or comes before it.
			// exp must not be null.
			String str = exp.getValue();
			int start = StringImpl.indexOf(str, ("<MaskName>"));
			int end = StringImpl.indexOf(str, ("</MaskName>"));
			if (start < 0) 
				return null;
			if (end < start) 
				return null;
			return (StringImpl.trim(StringImpl.substring(str, start + StringImpl.length("<MaskName>"), end)));
		}
		/// <summary>
		/// Fills one class definition from the first pathlist child of the response. Every row gets
		/// _WS_UID_, Name and Path. In EDIT mode the class also gets Modified, plus Size when
		/// typeID is the document type. Path types 0, 1, 3 and -1 each produce a row, and any other
		/// type value is skipped without a row.
		/// </summary>
		private static void build_replicaFromXML(CATXMLNode node, String maskID, String typeID, String className, Replica replica)
		{
			//  <pathlist maxindex=? totalsize=? partialsize=?>
			//    <path type="-1"  dir=Path name=Key uid=xxx> </path> for each entry
			//                                       (name for the root "HUB.....DocumentsRoot"
			//                                                  packages "IC", 
			//                                                  sites "IC2", 
			//                                                  components "Outil de test")
			//  </pathlist>
			_trace.traceText("build_replicaFromXML maskID=" + maskID + " typeID=" + typeID + " className=" + className);
			bool readMode = true;
			ClassDef clsDef = replica.createClassDef(className);
			clsDef.getAttributes().add(new AttributeDef("_WS_UID_", AttributeType.String));
			clsDef.getAttributes().add(new AttributeDef("Name", AttributeType.String));
			clsDef.getAttributes().add(new AttributeDef("Path", AttributeType.String));
			//Read or Edit case
			if( StringImpl.equals(maskID, environment[1]) )
			{
				readMode = false;
				clsDef.getAttributes().add(new AttributeDef("Modified", AttributeType.Date));
				if(StringImpl.equals(typeID, document_type))
					clsDef.getAttributes().add(new AttributeDef("Size", AttributeType.Integer));
			}

			CATXMLNode pathList=findChild(node, "pathlist");
			_trace.traceText("build_replicaFromXML pathList=" + pathList);
			if(pathList!=null)
			{
				java.util.Enumeration nodeEnum = pathList.getChildren();
				while (nodeEnum.hasMoreElements())
				{
					CATXMLNode pathNode = (CATXMLNode)nodeEnum.nextElement();
					Instance ins=null;
					// The type attribute must be present and numeric. Integer.parseInt throws on
					// null or non-numeric text, which ends the whole build.
					int type=java.lang.Integer.parseInt(pathNode.getAttributeValue("type"));
					switch (type)
					{
						case 0:  //file
							ins = clsDef.createInstance();
							String name=pathNode.getAttributeValue("name");
							String dir=pathNode.getAttributeValue("dir");
							// The uid key is dir and name joined with nothing between them, and
							// the document extension taken from name becomes the uid's type part.
							// The Nickname parameter keeps the bare name, which getObject later
							// reads back for root entries.
							PortalUID uid=PortalUID.getPortalUID(getAdapterID(), maskID, dir+name, LORDELORDocumentServices.getDocumentExtension(name));
							uid.addParameter("Nickname", name);
							LORDELORReplicaServices.setInstanceValue(ins, "_WS_UID_", uid.ToString());
							LORDELORReplicaServices.setInstanceValue(ins, "Name", name);
							LORDELORReplicaServices.setInstanceValue(ins, "Path", dir);
							if(!readMode)
							{
							try
							{
								String val=pathNode.getAttributeValue("datem");
								if(val != null)
								{
									// An unparseable datem is printed and leaves Modified unset,
									// but the row is still kept.
									Object attrVal=_dateFormat.parse(val);
									LORDELORReplicaServices.setInstanceValue(ins, "Modified", attrVal);
								}
							}
							catch(ParseException pe)
							{
								pe.printStackTrace();
							}
							// This parse sits outside the try, so a missing or non-numeric sizeo
							// is not caught by the ParseException handler and leaves this method.
							LORDELORReplicaServices.setInstanceValue(ins, "Size", new java.lang.Integer(pathNode.getAttributeValue("sizeo")));
							}
							break;
						case 1:   //directory
							ins = clsDef.createInstance();
							String dirName=pathNode.getAttributeValue("name");
							String dirPath=pathNode.getAttributeValue("dir");
							String dInfo=directory_type;
							PortalUID duid=PortalUID.getPortalUID(getAdapterID(), maskID, dirPath+dirName, dInfo);
							duid.addParameter("Nickname", dirName);
							LORDELORReplicaServices.setInstanceValue(ins, "_WS_UID_", duid.ToString());
							LORDELORReplicaServices.setInstanceValue(ins, "Name", dirName);
							LORDELORReplicaServices.setInstanceValue(ins, "Path", dirPath);
							if(!readMode)
							{
							try
							{
								String val=pathNode.getAttributeValue("datem");
								if(val != null)
								{
									Object attrVal=_dateFormat.parse(val);
									LORDELORReplicaServices.setInstanceValue(ins, "Modified", attrVal);
								}
							}
							catch(ParseException pe)
							{
								pe.printStackTrace();
							}
							}
							break;
						case 3:  //alias directory (HUB.....DocumentsRoot, IC, IC2, "Outil de test")
							ins = clsDef.createInstance();
							// Alias entries take their path from the dln attribute instead of dir,
							// but are typed as directories.
							String path = pathNode.getAttributeValue("dln");
							String name2=pathNode.getAttributeValue("name");
							String aliasType=directory_type;
							PortalUID aliasUid=PortalUID.getPortalUID(getAdapterID(), maskID, path+name2, aliasType);
							aliasUid.addParameter("Nickname", name2);
							LORDELORReplicaServices.setInstanceValue(ins, "_WS_UID_", aliasUid.ToString());
							LORDELORReplicaServices.setInstanceValue(ins, "Name", name2);
							LORDELORReplicaServices.setInstanceValue(ins, "Path", path);
							if(!readMode)
							{
							try
							{
								String val=pathNode.getAttributeValue("datem");
								if(val != null)
								{
									Object attrVal=_dateFormat.parse(val);
									LORDELORReplicaServices.setInstanceValue(ins, "Modified", attrVal);
								}
							}
							catch(ParseException pe)
							{
								pe.printStackTrace();
							}
							}
							break;
						// Only the uid and name are set for this entry. Path and Modified stay
						// empty even in EDIT mode, and the uid string is stored exactly as
						// received.
						case -1: //expand-root (that doesn't exist in XML, we exactly know its uid )
							ins = clsDef.createInstance();
							String nickName = pathNode.getAttributeValue("name");
							String uidStr=pathNode.getAttributeValue("uid");
							LORDELORReplicaServices.setInstanceValue(ins, "_WS_UID_", uidStr);
							LORDELORReplicaServices.setInstanceValue(ins, "Name", nickName);
							break;
					}
				}
			}
		}

    /// <summary>
    /// Returns the first direct child with the given tag, or null if there is none. Deeper levels
    /// are not searched.
    /// </summary>
    private static CATXMLNode findChild(CATXMLNode node, String tagID)
		{    
      CATXMLNode ChildNode = null;
			java.util.Enumeration nodeEnum = node.getChildren();
			if (nodeEnum != null){
				while (nodeEnum.hasMoreElements() && ChildNode == null)
				{
					CATXMLNode childNode = (CATXMLNode)nodeEnum.nextElement();
					if (StringImpl.equals(childNode.getTag(), (tagID)))
						ChildNode = childNode;
				}
			}
			return ChildNode;
		}

    /// <summary>
    /// Unknown type names map to -1.
    /// </summary>
    private static int getQueryType(String sType)
		{
			int tp=-1;
			if(StringImpl.equals(sType, document_type))		  
				tp=iDocType;
			else if(StringImpl.equals(sType, directory_type))
				tp=iDirType;
			else if(StringImpl.equals(sType, projet_type))  
				tp=iPRJType;
			return tp;
		}

    /// <summary>
    /// Every class id except the literal directory type counts as a document, including null,
    /// DclFile and DEFAULTTREEROOT.
    /// </summary>
    private static bool isDocumentType(String classID)
		{
			bool isDoc=true;
			isDoc= ( "DrtAlbFld".Equals(classID) == false );
			return isDoc;
		}

		/// <summary>
		/// Describes the searchable attributes of a class. With package READ and a clause other
		/// than "READ", it lists Name and, unless the clause is EZQUERY, Path with an empty
		/// operator list. With package EDIT or clause "READ", it lists Name, then Path, Modified
		/// and, for document types, Size, except when the clause is EZQUERY or the class is
		/// DEFAULTTREEROOT. Any other package gets the class definition with no rows.
		/// </summary>
		private static void get_AttributesDefinition(String packageID, String classID, ModeClause iModeClause, Replica replica)
		{
			_trace.traceText("get_AttributesDefinition packageID=" + packageID + " classID=" + classID + " modeClause="+((iModeClause != null) ? iModeClause.getClause() : null));

			CATSession session = CATSession.getCurrentSession();
			String clause = (iModeClause != null) ? iModeClause.getClause() : null;

			// The class definition is named by joining package and class, for example "READ" and
			// "DrtAlbFile" give "READDrtAlbFile".
			ClassDef clsDef = replica.createClassDef(packageID+classID);
			clsDef.getAttributes().add(new AttributeDef("_WS_UID_", AttributeType.String));
			AttributeDef attrName = new AttributeDef("Name", AttributeType.String);
			AttributeDef attrAlias = new AttributeDef("Alias", AttributeType.String);
			AttributeDef attrType = new AttributeDef("Type", AttributeType.Integer);
			AttributeDef attrOperators = new AttributeDef("Operators", AttributeType.String);
			clsDef.getAttributes().add(attrName);
			clsDef.getAttributes().add(attrAlias);
			clsDef.getAttributes().add(attrType);
			clsDef.getAttributes().add(attrOperators);

			String _trad=null;
			if( StringImpl.equals(packageID, environment[0])
				&& !StringImpl.equals(("READ"), clause) ) //intersec mime filter
			{
				Instance inst = clsDef.createInstance();
				LORDELORReplicaServices.setInstanceValue(inst, "Name", "Name");
				_trad=session.getMessageCatalog().get("MetaDataDeclarativeFile", "Name.Alias");
				// Alias is set only when the catalog has a translation; otherwise it stays unset
				// and no fallback is written.
				if( _trad!=null )
					LORDELORReplicaServices.setInstanceValue(inst, "Alias", _trad);
				LORDELORReplicaServices.setInstanceValue(inst, "Type", new java.lang.Integer(0));
				LORDELORReplicaServices.setInstanceValue(inst, "Operators", "LIKE,EQUALS");

				if (!StringImpl.equals(("EZQUERY"), clause))
				{
					inst = clsDef.createInstance();
					LORDELORReplicaServices.setInstanceValue(inst, "Name", "Path");
					_trad=session.getMessageCatalog().get("MetaDataDeclarativeFile", "Path.Alias");
					if( _trad!=null )
						LORDELORReplicaServices.setInstanceValue(inst, "Alias", _trad);
					LORDELORReplicaServices.setInstanceValue(inst, "Type", new java.lang.Integer(0));
					LORDELORReplicaServices.setInstanceValue(inst, "Operators", "");
				}
			}
			else if( StringImpl.equals(packageID,environment[1])
				|| StringImpl.equals(("READ"), clause) )
			{
				Instance inst = null;
				if( StringImpl.equals(directory_type, classID)
					|| isDocumentType(classID) )
				{
					inst = clsDef.createInstance();
					LORDELORReplicaServices.setInstanceValue(inst, "Name", "Name");
					_trad=session.getMessageCatalog().get("MetaDataDeclarativeFile", "Name.Alias");
					if( _trad!=null )
						LORDELORReplicaServices.setInstanceValue(inst, "Alias", _trad);
					LORDELORReplicaServices.setInstanceValue(inst, "Type", new java.lang.Integer(0));
					LORDELORReplicaServices.setInstanceValue(inst, "Operators", "LIKE,EQUALS");

					if (!StringImpl.equals(("EZQUERY"), clause) 
            && !StringImpl.equals(("DEFAULTTREEROOT"), classID))
					{
						inst = clsDef.createInstance();
						LORDELORReplicaServices.setInstanceValue(inst, "Name", "Path");
						_trad=session.getMessageCatalog().get("MetaDataDeclarativeFile", "Path.Alias");
						if( _trad!=null )
							LORDELORReplicaServices.setInstanceValue(inst, "Alias", _trad);
						LORDELORReplicaServices.setInstanceValue(inst, "Type", new java.lang.Integer(0));
						LORDELORReplicaServices.setInstanceValue(inst, "Operators", "EQUALS");

						inst = clsDef.createInstance();
						LORDELORReplicaServices.setInstanceValue(inst, "Name", "Modified");
						_trad=session.getMessageCatalog().get("MetaDataDeclarativeFile", "Modified.Alias");
						if( _trad!=null )
							LORDELORReplicaServices.setInstanceValue(inst, "Alias", _trad);
						LORDELORReplicaServices.setInstanceValue(inst, "Type", new java.lang.Integer(10));
						LORDELORReplicaServices.setInstanceValue(inst, "Operators", "EQUALS");

						if(isDocumentType(classID) )
						{
							inst = clsDef.createInstance();
							LORDELORReplicaServices.setInstanceValue(inst, "Name", "Size");
							_trad=session.getMessageCatalog().get("MetaDataDeclarativeFile", "Size.Alias");
							if( _trad!=null )
								LORDELORReplicaServices.setInstanceValue(inst, "Alias", _trad);
							LORDELORReplicaServices.setInstanceValue(inst, "Type", new java.lang.Integer(1));
							LORDELORReplicaServices.setInstanceValue(inst, "Operators", "EQUALS");
						}
					}
				}
			}
		}
    }
}
