/*
 * Serves the generic PDM web-service calls by building a script for each call, running it on a
 * remote server through a SOAP ConnectionModel, and turning the answer into the service's replica
 * format. Every call reloads the settings named by getAdapterID (ServerURL, Databases,
 * LastRevisionMode), so no configuration is cached, and the static trace monitor is the only
 * shared state. sessionLogin must run first: the context handle it gets becomes the session token,
 * and getConnection binds a new connection to that handle for each later script. executeScript
 * turns faults and "Error:" answers into CATServiceException through handleException. toReplica,
 * buildReplica and buildReplicaForAttrDef then reshape record lists into classes, instances and
 * object identifiers.
 */
using System;

using java.util;

using com.quavanex.catjsystem.catjsyreplica;

using com.quavanex.catjwsinfra;
using com.quavanex.catjwsinfra.catjwsitype;

using com.quavanex.catjsystem.catjsymonitor;

using com.quavanex.pprgenericws;
using com.quavanex.pprgenericws.pprvisualdef;

using com.quavanex.PPRNPEWS.utils;
using com.quavanex.PPRNBregistry.services.adapter;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.query;

namespace com.quavanex.pprjnavigatorjalvovan.pprgenericws_smart
{
/**
 * Implémentation du Web Service Exchange Smart.
 */
	public class SmartIplatformServiceImpl : IPPRGenericServices2
	{
		/// <summary>
		/// Shared by every instance and every call; trace level 1 gates the detailed dumps below,
		/// while handleException traces unconditionally.
		/// </summary>
		private static CATIMonitor _trace;

		/// <summary>
		/// Runs once before the class is first used, so _trace is set before any method can trace.
		/// </summary>
		static SmartIplatformServiceImpl()
		{
			_trace = CATJSYMonitorFactory.getMonitor("LORDELORStsmartletsLight");
		}

		/// <summary>
		/// Each public method passes this id to getSettingAdapter, so it selects the one settings
		/// entry read for ServerURL, Databases and LastRevisionMode.
		/// </summary>
		public virtual String getAdapterID()
		{
			return "TeamPDM";
		}

		/// <summary>
		/// Loads the settings again on each call. A registry access error is traced and rethrown as
		/// CATServiceException carrying the original message.
		/// </summary>
		private LORDELORSettingAdapter getSettingAdapter(String iAdapter) //throws CATServiceException
		{
			LORDELORSettingAdapter sa = null;
			try
			{
				sa = com.quavanex.PPRNBregistry.services.adapter.LORDELORSettingAdapter.loadSettingAdapter(iAdapter);
			}
			catch(com.quavanex.PPRNBbase.exception.CATPPRAccessError e)
			{
				_trace.traceException("getSettingAdapter", e);
				throw new CATServiceException(105, e.getMessage());
			}
			return sa;
		}

		private String getServerURL(LORDELORSettingAdapter iSettingAdapter) //throws CATServiceException
		{
			// A missing ServerURL is an error rather than a default, because getConnection,
			// sessionLogin and getDocumentURL all build on it.
			String serverURL = iSettingAdapter.getParameterValue("ServerURL");
			if(serverURL == null)
				throw new CATServiceException(102, "Parameter ServerURL missing");

			return serverURL;
		}

		/// <summary>
		/// Splits the comma-separated Databases setting into names in their written order.
		/// StringTokenizer drops empty pieces, so "DB1,,DB2" gives two names, and a present but
		/// empty value gives an empty vector rather than an error.
		/// </summary>
		private Vector getDabataseList(LORDELORSettingAdapter iSettingAdapter) //throws CATServiceException
		{
			Vector dbList = null;
			String databases = iSettingAdapter.getParameterValue("Databases");
			if(databases == null)
				throw new CATServiceException(102, "Parameter Databases missing");

			dbList = new java.util.Vector();
			StringTokenizer dbs = new StringTokenizer(databases, ",");
			while(dbs.hasMoreTokens())
				dbList.addElement(dbs.nextToken());

			return dbList;
		}

		/// <summary>
		/// java.lang.Boolean is true only for "true" in any letter case: "TRUE" gives true, while
		/// "yes" or "1" give false. An absent setting also gives false.
		/// </summary>
		public virtual bool getLastRevisionMode(LORDELORSettingAdapter iSettingAdapter) //throws CATServiceException
		{
			bool mode = false;
			String parm = iSettingAdapter.getParameterValue("LastRevisionMode");
			if(parm != null)
				mode = new java.lang.Boolean(parm).booleanValue();

			return mode;
		}

		public virtual Status getUserInformation(UserNamePassword iUserIdentity, ReplicaHolder oUserEnvironment) //throws CATServiceException
		{
			// The configured databases are offered as the user's environments; sessionLogin later
			// reads the chosen one back from this replica.
			Vector dbList = getDabataseList(getSettingAdapter(getAdapterID()));
			if(_trace.isTracing(1))
			{
				_trace.traceText("dbList : " + dbList.size());
				for(int i=0; i<dbList.size(); i++)
					_trace.traceText("dbList["+i+"]    "+dbList.elementAt(i));
			}

			// A value such as "," leaves no names after tokenizing, and the method throws here
			// instead of returning an environment list with no choices.
			if (dbList.size() == 0)
				throw new CATServiceException(205);

			Replica replica = new Replica("getUserInformationResult");
			oUserEnvironment.setValue(replica);

			// Builds the shape sessionLogin expects: one class "Databases" with one String
			// attribute "DatabaseName", and one instance per database in setting order.
			ClassDef cd = replica.createClassDef("Databases");
			AttributeDef attrDef = new AttributeDef("DatabaseName", AttributeType.String);
			cd.getAttributes().add(attrDef);

			Instance instance = null;
			for(Enumeration dbEnum=dbList.elements(); dbEnum.hasMoreElements(); )
			{
				instance = replica.getClasses().getItem("Databases").createInstance();
				LORDELORReplicaServices.setInstanceValue(instance, "DatabaseName", dbEnum.nextElement());
			}

			return new Status("getUserInformation OK");
		}

		/**
		 * Opens a context on the JalvoVan server (ServerURL) for the user, on the database of the selected
		 * environment (a Databases instance of getUserInformation), else the first of the Databases setting;
		 * the context handle is the session token.
		 */
		public virtual Status sessionLogin(UserNamePassword iUserIdentity, Replica iSelectedEnvironment, SessionTokenHolder oSessionId) //throws CATServiceException
		{
			LORDELORSettingAdapter settingAdapter = getSettingAdapter(getAdapterID());
			Object database = null;
			// Each guard lets a missing or empty selection fall back to the first configured
			// database instead of failing. That covers a null replica, no classes, no instances,
			// or an instance without a DatabaseName.
			if (iSelectedEnvironment != null && iSelectedEnvironment.getClasses().getCount() > 0 && iSelectedEnvironment.getClasses().getItem(0).getInstances().getCount() > 0)
				database = LORDELORReplicaServices.getInstanceValue(iSelectedEnvironment.getClasses().getItem(0).getInstances().getItem(0), "DatabaseName");
			if (database == null)
			{
				Vector databases = getDabataseList(settingAdapter);
				if (databases.size() == 0)
					throw new CATServiceException(205);
				database = databases.firstElement();
			}

			// User name, password and database go into one connection string, and its text form is
			// what createContext receives.
			com.jalvovan.client.api.embeddedscripts.JalvoVanConnectionString connectionString = new com.jalvovan.client.api.embeddedscripts.JalvoVanConnectionString();
			connectionString.setUserName(iUserIdentity.getUserName());
			connectionString.setUserPassword(iUserIdentity.getUserPassword());
			connectionString.setDatabaseName((String)database);
			try
			{
				com.jalvovan.client.api.embeddedscripts.soap.ConnectionModel connection = new com.jalvovan.client.api.embeddedscripts.soap.ConnectionModel(getServerURL(settingAdapter));
				// The handle from createContext becomes the session token; getConnection reuses it
				// as the context id, so every later call depends on this value.
				oSessionId.setValue(new SessionToken(connection.createContext(connectionString.ToString())));
			}
			catch (java.lang.Exception e)
			{
				// handleException always throws, so this return never completes normally; the same
				// holds for each "return handleException" in this class.
				return handleException("sessionLogin", e, null);
			}
			return new Status("sessionLogin OK");
		}

		public virtual Status sessionLogout(SessionToken iSessionId) //throws CATServiceException
		{
			try
			{
				// getConnection builds a fresh connection bound to the token's context, and
				// releaseContext ends that context on the server.
				getConnection(iSessionId).releaseContext();
			}
			catch (java.lang.Exception e)
			{
				return handleException("sessionLogout", e, null);
			}
			return new Status("sessionLogout OK");
		}

		/**
		 * The packages are the super classes of the server.
		 */
		public virtual Status getPackagesDefinition(SessionToken iSessionId, PackageDefinitionArrayHolder oPackages) //throws CATServiceException
		{
			// Each record carries ClassName and ClassExtName. The name becomes the package
			// identifier both as its name and as its bytes, and getClassesShortDefinition reads it
			// back through getName.
			InstanceSet records = getRecords("getPackagesDefinition", iSessionId, SmartIplatformUtils.getScriptGetPackagesDefinition());
			// The array is sized by the record count, so a script answer with no records gives an
			// empty package list.
			PackageDefinition[] packages = new PackageDefinition[records.getCount()];
			for (int i = 0; i < packages.Length; i++)
			{
				String name = (String)LORDELORReplicaServices.getInstanceValue(records.getItem(i), "ClassName");
				packages[i] = new PackageDefinition();
				packages[i].setAlias((String)LORDELORReplicaServices.getInstanceValue(records.getItem(i), "ClassExtName"));
				packages[i].setIdentifier(new PackageIdentifier(name, com.ms.vjsharp.lang.StringImpl.getBytes(name)));
			}
			oPackages.setValue(packages);
			return new Status("getPackagesDefinition OK");
		}

		/**
		 * The classes of the packages: each package (a super class) when it has several leaf classes, and its
		 * leaf classes; a class identifier holds the class name and its package's name.
		 */
		public virtual Status getClassesShortDefinition(SessionToken iSessionId, PackageIdentifier[] iPackages, ClassIdentifierArrayHolder oTypes) //throws CATServiceException
		{
			Vector classes = new Vector();
			// A null package array gives an empty result. Otherwise one script runs per package,
			// and classes are appended in package order.
			for (int i = 0; iPackages != null && i < iPackages.Length; i++)
			{
				InstanceSet records = getRecords("getClassesShortDefinition", iSessionId, SmartIplatformUtils.getScriptGetClassesShortDefinition(iPackages[i].getName()));
				for (int j = 0; j < records.getCount(); j++)
					classes.addElement(new ClassIdentifier((String)LORDELORReplicaServices.getInstanceValue(records.getItem(j), "ClassName"), com.ms.vjsharp.lang.StringImpl.getBytes(iPackages[i].getName())));
			}
			ClassIdentifier[] types = new ClassIdentifier[classes.size()];
			classes.copyInto(types);
			oTypes.setValue(types);
			return new Status("getClassesShortDefinition OK");
		}

		/**
		 * The attributes of a class for the mask of the mode clause; the class of the replica is named by the
		 * package (the environment) and the class.
		 */
		public virtual Status getAttributesDefinition(SessionToken iSessionId, ClassIdentifier iType, ClassIdentifier[] iExtensions, ModeClause iModeClause, ReplicaHolder oAttributes) //throws CATServiceException
		{
			// With no mode clause the mask is null. A null mask matches none of the named masks
			// that buildReplicaForAttrDef tests.
			String mask = (iModeClause != null) ? iModeClause.getClause() : null;
			// The pkID set by getClassesShortDefinition decodes back to the package name. Without
			// a pkID the environment is null, and C# concatenation treats null as empty, so the
			// class is then named by the type alone.
			String environment = (iType.getpkID() != null) ? com.ms.vjsharp.lang.StringImpl.createString(iType.getpkID()) : null;
			// The script and the filter below both receive QUERY_USER_MODE_BOTH, so the rows
			// returned and the rows kept follow the same mode.
			Replica replica = toReplica("getAttributesDefinition", executeScript("getAttributesDefinition", iSessionId, SmartIplatformUtils.getScriptGetAttributesDefinition(iType.getName(), mask, SmartIplatformUtils.QUERY_USER_MODE_BOTH)));
			buildReplicaForAttrDef(getAdapterID(), environment, iType.getName(), mask, SmartIplatformUtils.QUERY_USER_MODE_BOTH, replica);
			oAttributes.setValue(replica);
			return new Status("getAttributesDefinition OK");
		}

		public virtual Status queryObjectsCount(SessionToken iSessionId, SelectExpression iSelectExpression, IntHolder oResultsCount) //throws CATServiceException
		{
			String script = null;
			try
			{
				// Criteria parsing and script building share one try. A parse failure reaches
				// handleException while the script is still null, so its trace shows no script.
				LORDELORCriteria criteria = LORDELORCriteria.readCriteria(new java.io.StringReader(iSelectExpression.getValue()));
				// Builds the same query as queryObjects, but with range 0 to -1 and a final
				// argument of true; the answer is read as "Count:<n>".
				script = SmartIplatformUtils.getScriptQueryObjects(criteria, SmartIplatformUtils.ST_DEFAULT_MAX_QUERY_RESULT, getLastRevisionMode(getSettingAdapter(getAdapterID())), SmartIplatformUtils.QUERY_USER_MODE_BOTH, 0, -1, true);
			}
			catch (java.lang.Exception e)
			{
				return handleException("queryObjectsCount", e, script);
			}
			String count = (String)executeScript("queryObjectsCount", iSessionId, script);
			// Strips the prefix by its length and parses the rest: "Count:42" becomes "42", which
			// becomes 42.
			oResultsCount.setValue(java.lang.Integer.parseInt(count.Substring("Count:".Length)));
			return new Status("queryObjectsCount OK");
		}

		/**
		 * The objects of the criteria from StartRange to EndRange (-1: all), at most ST_DEFAULT_MAX_QUERY_RESULT,
		 * only their last revisions in LastRevisionMode.
		 */
		public virtual Status queryObjects(SessionToken iSessionId, SelectExpression iSelectExpression, int StartRange, int EndRange, ReplicaHolder oResults) //throws CATServiceException
		{
			LORDELORCriteria criteria = null;
			String script = null;
			try
			{
				// The criteria variable is declared outside the try because buildReplica below
				// reads its environment and type name.
				criteria = LORDELORCriteria.readCriteria(new java.io.StringReader(iSelectExpression.getValue()));
				script = SmartIplatformUtils.getScriptQueryObjects(criteria, SmartIplatformUtils.ST_DEFAULT_MAX_QUERY_RESULT, getLastRevisionMode(getSettingAdapter(getAdapterID())), SmartIplatformUtils.QUERY_USER_MODE_BOTH, StartRange, EndRange, false);
			}
			catch (java.lang.Exception e)
			{
				return handleException("queryObjects", e, script);
			}
			Replica replica = toReplica("queryObjects Result", executeScript("queryObjects", iSessionId, script));
			// The criteria's environment and type name become part of each result object's
			// identifier.
			buildReplica(getAdapterID(), criteria.getEnvironment(), criteria.getTypeName(), replica);
			oResults.setValue(replica);
			return new Status("queryObjects OK");
		}

		/**
		 * The objects the relation leads to: "def#..." the children, "parent#..." the parents, "rev#..." the
		 * revisions, "&lt;link class id&gt;#&lt;class id&gt;#..." the objects of that class linked by that link class.
		 */
		public virtual Status expandObject(SessionToken iSessionId, Identifier iStartObjectIdentifier, String iRelationName, DirEnum iDirection, SelectExpression iSelectExpression, int iNumberOfLevels, ReplicaHolder oResults) //throws CATServiceException
		{
			// The identifier's bytes are decoded to a string and parsed as a PortalUID. Its
			// environment and type are reused to build identifiers for the objects found.
			PortalUID uid = PortalUID.getPortalUID(com.ms.vjsharp.lang.StringImpl.createString(iStartObjectIdentifier.getIdentifier()));
			String script = null;
			try
			{
				// LastRevisionMode is read from the settings on every call, so a changed setting
				// applies to the next expansion.
				script = SmartIplatformUtils.getScriptExpandObject(uid, iRelationName, getLastRevisionMode(getSettingAdapter(getAdapterID())));
			}
			catch (java.lang.Exception e)
			{
				return handleException("expandObject", e, script);
			}
			Replica replica = toReplica("expandObject Result", executeScript("expandObject", iSessionId, script));
			buildReplica(getAdapterID(), uid.getEnvironment(), uid.getType(), replica);
			oResults.setValue(replica);
			return new Status("expandObject OK");
		}

		public virtual Status getObject(SessionToken iSessionId, Identifier iObjectIdentifier, SelectClause iSelectClause, ReplicaHolder oResults) //throws CATServiceException
		{
			PortalUID uid = PortalUID.getPortalUID(com.ms.vjsharp.lang.StringImpl.createString(iObjectIdentifier.getIdentifier()));
			String script = null;
			try
			{
				// The mask comes from the select clause's MaskName element, and is null when that
				// element is absent.
				script = SmartIplatformUtils.getScriptGetObject(uid, getMaskFromSelectExpression(iSelectClause));
			}
			catch (java.lang.Exception e)
			{
				return handleException("getObject", e, script);
			}
			Replica replica = toReplica("getObject Result", executeScript("getObject", iSessionId, script));
			buildReplica(getAdapterID(), uid.getEnvironment(), uid.getType(), replica);
			oResults.setValue(replica);
			return new Status("getObject OK");
		}

		/**
		 * The server puts the document's file out for download; its URL is given on the ServerURL.
		 */
		public virtual Status getDocumentURL(SessionToken iSessionId, Identifier iObjectIdentifier, StringHolder oDocumentURL) //throws CATServiceException
		{
			PortalUID uid = PortalUID.getPortalUID(com.ms.vjsharp.lang.StringImpl.createString(iObjectIdentifier.getIdentifier()));
			String script = null;
			try
			{
				script = SmartIplatformUtils.getScriptGetDocumentURL(uid);
			}
			catch (java.lang.Exception e)
			{
				return handleException("getDocumentURL", e, script);
			}
			// The answer has the form "URL:<path>". The prefix is stripped, e.g. "URL:files/a.pdf"
			// gives "files/a.pdf", and SmartIplatformUtils.getDocumentURL joins that with
			// ServerURL.
			String url = (String)executeScript("getDocumentURL", iSessionId, script);
			oDocumentURL.setValue(SmartIplatformUtils.getDocumentURL(getServerURL(getSettingAdapter(getAdapterID())), url.Substring("URL:".Length)));
			return new Status("getDocumentURL OK");
		}

		/**
		 * The JalvoVan context of the session (its token is the context handle).
		 */
		private com.jalvovan.client.api.embeddedscripts.soap.ConnectionModel getConnection(SessionToken iSessionId) //throws java.lang.Exception
		{
			// No connection is kept between calls. Each one builds a new ConnectionModel on the
			// current ServerURL and attaches the session's context id.
			com.jalvovan.client.api.embeddedscripts.soap.ConnectionModel connection = new com.jalvovan.client.api.embeddedscripts.soap.ConnectionModel(getServerURL(getSettingAdapter(getAdapterID())));
			connection.setContextID(iSessionId.getSessionId());
			return connection;
		}

		/**
		 * Runs the script in the session's context; a fault, or an answer "Error:...", is the service's error.
		 */
		private Object executeScript(String methodName, SessionToken iSessionId, String script) //throws CATServiceException
		{
			Object result = null;
			try
			{
				// The result is either a String, as read by queryObjectsCount and getDocumentURL,
				// or a record list that other callers pass to toReplica.
				result = getConnection(iSessionId).execute(SmartIplatformUtils.ST_SCRIPT_LANGUAGE, script, null);
			}
			catch (java.lang.Exception e)
			{
				return handleException(methodName, e, script);
			}
			// Only String answers are checked. For example, "Error:Unknown class" becomes an
			// exception with message "Unknown class", traced together with the script.
			if (result is String && ((String)result).StartsWith("Error:"))
				return handleException(methodName, new java.lang.Exception(((String)result).Substring("Error:".Length)), script);
			return result;
		}

		/**
		 * The records of the record list a script answers.
		 */
		private InstanceSet getRecords(String methodName, SessionToken iSessionId, String script) //throws CATServiceException
		{
			// Expects the answer to hold at least one model, and reads only the instances of the
			// first one.
			return toReplica(methodName, executeScript(methodName, iSessionId, script)).getClasses().getItem(0).getInstances();
		}

		/**
		 * A record list (the replica the client reads it as) as the service's replica: a class a model, an
		 * attribute a column, an instance a record.
		 */
		private static Replica toReplica(String iName, Object iRecordList)
		{
			// The cast requires a record-list replica; a String answer fails here.
			com.quavanex.pprgenericws.pprreplica.Replica recordList = (com.quavanex.pprgenericws.pprreplica.Replica)iRecordList;
			Replica replica = new Replica(iName);
			// Makes one replica class per model, named after that model's class.
			for (int i = 0; i < recordList.getModels().getCount(); i++)
			{
				com.quavanex.pprgenericws.pprreplica.Model model = recordList.getModels().getItem(i);
				com.quavanex.pprgenericws.pprreplica.AttributeDefList columns = model.getClassDef().getAttributes();
				ClassDef cd = replica.createClassDef(model.getClassDef().getClassName());
				for (int j = 0; j < columns.getCount(); j++)
				{
					com.quavanex.pprgenericws.pprreplica.AttributeType type = columns.getItem(j).getAttributeType();
					// Integer and Date columns keep their type; every other column type becomes
					// String.
					cd.getAttributes().add(new AttributeDef(columns.getItem(j).getAttributeName(),
						(type == com.quavanex.pprgenericws.pprreplica.AttributeType.Integer) ? AttributeType.Integer : (type == com.quavanex.pprgenericws.pprreplica.AttributeType.Date) ? AttributeType.Date : AttributeType.String));
				}
				for (int k = 0; k < model.getInstances().getCount(); k++)
				{
					Instance instance = cd.createInstance();
					// Values are copied by column position, so attribute j of each new instance
					// matches column j defined above.
					for (int j = 0; j < columns.getCount(); j++)
						instance.setValue(j, model.getInstances().getItem(k).getValue(j));
				}
			}
			return replica;
		}

		public virtual Status createObject(SessionToken arg0, Replica arg1, IdentifierHolder arg2) //throws CATServiceException
		{
			return new Status("Not Implemented");
		}

		public virtual Status createObjects(SessionToken arg0, Replica arg1, IdentifierArrayHolder arg2) //throws CATServiceException
		{
			return new Status("Not Implemented");
		}

		public virtual Status deleteObject(SessionToken arg0, Identifier arg1) //throws CATServiceException
		{
			return new Status("Not Implemented");
		}

		public virtual Status deleteObjects(SessionToken arg0, Identifier[] arg1) //throws CATServiceException
		{
			return new Status("Not Implemented");
		}

		public virtual Status expandObjectCount(SessionToken arg0, Identifier arg1, String arg2, DirEnum arg3, SelectExpression arg4, int arg5, IntHolder arg6) //throws CATServiceException
		{
			return new Status("Not Implemented");
		}

		public virtual Status expandObjects(SessionToken arg0, Identifier[] arg1, String arg2, DirEnum arg3, int arg4, SelectExpression arg5, ReplicaHolder arg6) //throws CATServiceException
		{
			return new Status("Not Implemented");
		}

		public virtual Status expandObjectsCount(SessionToken arg0, Identifier[] arg1, String arg2, DirEnum arg3, SelectExpression arg4, int arg5, IntHolder arg6) //throws CATServiceException
		{
			return new Status("Not Implemented");
		}

		public virtual Status getAttributesDefinitions(SessionToken arg0, ClassAndExtensions[] arg1, ModeClause arg2, ReplicaHolder arg3) //throws CATServiceException
		{	
			return new Status("Not Implemented");
		}

		public virtual Status getAttributesDisplayDefinition(SessionToken arg0, ClassIdentifier arg1, ClassIdentifier[] arg2, ModeClause arg3, ReplicaHolder arg4, LORDELORDisplayDefinitionHolder arg5) //throws CATServiceException
		{
			return new Status("Not Implemented");
		}

		public virtual Status getAttributesDisplayDefinitions(SessionToken arg0, ClassAndExtensions[] arg1, ModeClause arg2, ReplicaHolder arg3, LORDELORDisplayDefinitionArrayHolder arg4) //throws CATServiceException
		{
			return new Status("Not Implemented");
		}

		public virtual Status getClassDefinition(SessionToken arg0, ClassIdentifier arg1, ReplicaHolder arg2) //throws CATServiceException
		{
			return new Status("Not Implemented");
		}

		public virtual Status getObjects(SessionToken arg0, Identifier[] arg1, SelectClause arg2, ReplicaHolder arg3) //throws CATServiceException
		{
			return new Status("Not Implemented");
		}

		public virtual Status updateObjects(SessionToken arg0, Replica arg1) //throws CATServiceException
		{
			return new Status("Not Implemented");
		}

		public virtual Status getDocumentStream(SessionToken arg0, Identifier arg1, ReplicaHolder arg2) //throws CATServiceException
		{
			return new Status("Not Implemented");
		}

		/**
		 * Gets document stream (MIME). The service returns a Replica containing the document's views of the document
		 * which are compatible with the client representation; it is also possible to get the raw document stream which
		 * can be heavier to send across the network due to proprietary format.
		 * In "getDocumentStream", you need to specify in the MimeInfoHolder in which format you want the document's views
		 * to be (see "convert" method from Mime objects).
		 * Only one view (format) is sent per MIME Holder.
		 * Sending multiple formats means making a request per format.
		 * <p>
		 * 
		 * @param iSessionId	the SessionToken object e.g. <code>ICSession</code> (see session methods)
		 * @param iObjectIdentifier	ObjectIdentifier of the document whose stream must be get
		 * @param oMime	MIME Representation; you need to specify the chosen format (MIME Enum) value before calling the service
		 * @param oStreamedDocument	Byte stream representation of document
		 *
		 * @return	status object
		 *
		 * @throws com.quavanex.catjwsinfra.CATServiceException.<BR>
		 *		LORDELOR_GS_AUTHENTICATION<BR>
		 *		SESSION_ERROR<BR>
		 *		IPLATFORM_ERROR<BR>
		 */
		public virtual Status getDocumentStream1(SessionToken iSessionId, Identifier iObjectIdentifier, MimeInfoHolder oMime, ReplicaHolder oStreamedDocument) //throws CATServiceException
		{
			return new Status("Not Implemented");
		}

		public static String getMaskFromSelectExpression(SelectClause iSelectClause)
		{
			// Extracts the text between the first MaskName tags, trimmed, with exact-case
			// matching. For example, "<MaskName> READ </MaskName>" gives "READ".
			String script = iSelectClause.getValue();
			int indexBegin = script.IndexOf("<MaskName>", StringComparison.Ordinal);
			int indexEnd = script.IndexOf("</MaskName>", StringComparison.Ordinal);
			if (indexBegin < 0) return null;
			// A closing tag that is absent (-1) or placed before the opening tag returns null.
			if (indexEnd < indexBegin) return null;
			return script.Substring(indexBegin + "<MaskName>".Length, indexEnd - indexBegin - "<MaskName>".Length).Trim();
		}

		/// <summary>
		/// Traces the method and script, then throws a CATServiceException that wraps e. A SOAP
		/// fault's description is preferred as the message over e's own.
		/// </summary>
		private Status handleException(String methodName, java.lang.Exception e, String script) //throws CATServiceException
		{
			_trace.traceText("handleException " + methodName + " script=>" + script);

			CATServiceException cse = new CATServiceException(e);
			String message = null;

			if (e is com.jalvovan.client.api.embeddedscripts.soap.SOAPException)
			{
				com.jalvovan.client.api.embeddedscripts.soap.SOAPException se = 
					(com.jalvovan.client.api.embeddedscripts.soap.SOAPException)e;
				com.jalvovan.client.api.embeddedscripts.soap.SOAPFault fault = se.getFault();
				_trace.traceText("handleException " + methodName + " soap.getFault()=>" + fault);
				if (fault != null)
					message = fault.getDescription();
			}

			// A null fault, or a fault without a description, falls back to the exception's own
			// message.
			if (message == null)
				message =  e.getMessage();

			cse.setMessage(message);

			throw cse;
		}

		/// <summary>
		/// Renames the first class after iType and fills each instance's _WS_UID_ value with an
		/// object id. The id is built from the adapter, environment, type, display name and file
		/// extension. A replica with no classes is left unchanged.
		/// </summary>
		private void buildReplica(String iAdapter, String iEnvironment, String iType, Replica replica) 
		{
			if(_trace.isTracing(1))
				_trace.traceText("buildReplica(" + iEnvironment + "," + iType + ")");

			ClassDefSet cdSet = replica.getClasses();
			if(cdSet.getCount() > 0)
			{
				ClassDef cd = cdSet.getItem(0);
				cd.setName(iType);

				AttributeDefList attrDefList = cd.getAttributes();
				// The FILE_NAME and _3dcType indexes are tested against -1 below, meaning the
				// column is absent. The four other indexes go to getNickname as they are.
				int fileNameIndex       = LORDELORReplicaServices.getAttributeIndex(attrDefList, "FILE_NAME");
				int typeNameIndex       = LORDELORReplicaServices.getAttributeIndex(attrDefList, "TDM_NAME");
				int typeDescIndex       = LORDELORReplicaServices.getAttributeIndex(attrDefList, "TDM_DESCRIPTION");
				int typeIdIndex         = LORDELORReplicaServices.getAttributeIndex(attrDefList, "TDM_ID");
				int defaultDispAttrIndex= LORDELORReplicaServices.getAttributeIndex(attrDefList, "_3dcDispAttr");
				int objectTypeIndex     = LORDELORReplicaServices.getAttributeIndex(attrDefList, "_3dcType");

				InstanceSet instList = cd.getInstances();
				int count = instList.getCount();
				Instance inst;
				String typeName;
				String extension;
				String type;
				
				for(int i=0; i<count; i++){
					inst = instList.getItem(i);

					typeName = SmartIplatformUtils.getNickname(inst, typeNameIndex, typeDescIndex, typeIdIndex, defaultDispAttrIndex);
					// Without a FILE_NAME column the extension is null; otherwise getExtension
					// reads it from that row's file name text.
					extension = (fileNameIndex == -1)?
						null:
						SmartIplatformUtils.getExtension(inst.getValue(fileNameIndex).ToString());

					// A _3dcType column gives each row its own type; without it every row takes
					// iType.
					type = (objectTypeIndex == -1)?
						iType:
						inst.getValue(objectTypeIndex).ToString();

					// The _WS_UID_ index does not change between rows, even though it is looked up
					// inside the loop. The built id is stored in that column.
					int __ws_uid_Index = LORDELORReplicaServices.getAttributeIndex(attrDefList, "_WS_UID_");
					inst.setValue(__ws_uid_Index, SmartIplatformUtils.getObjectId(iAdapter, iEnvironment, type, inst, typeName, extension));
				}
			}
		}

		private static PortalUID getRelationsParentObject(LORDELORCriteria iCriteria)
		{
			PortalUID parent = null;
			if (iCriteria != null)
			{
				int numConds = iCriteria.getNumConditions();
				LORDELORCriteriaCondition cd = null;
				for(int i=0; i<numConds; i++)
				{
					cd = iCriteria.getConditionAt(i);
					if("Parent".Equals(cd.getAttributeName()))
					{
						parent = PortalUID.getPortalUID(cd.getOperand());
						break;
					}
				}
			}
			return parent;
		}

		/// <summary>
		/// Filters and enriches the attribute-definition rows for one class and mask. It names the
		/// first class environment plus type and adds five columns. Each row then gets Type,
		/// Operators and DefaultOperator, or is removed.
		/// </summary>
		private void buildReplicaForAttrDef(String iAdapter, String iEnvironment, String iType, String iMask, int iQueryUserMode, Replica replica) //throws CATServiceException
		{
			if(_trace.isTracing(1))
			{
				_trace.traceText("buildReplicaForAttrDef(" + iEnvironment + "," + iType + "," +
					iMask + ")");
			}

			ClassDefSet cdSet = replica.getClasses();
			if(cdSet.getCount() > 0)
			{
				ClassDef cd = cdSet.getItem(0);
				cd.setName(iEnvironment + iType);
				AttributeDefList attrDefList = cd.getAttributes();

				// The columns are added before the loop so that setInstanceValue finds these names
				// on every row.
				attrDefList.add(new AttributeDef("Type", AttributeType.Integer));
				attrDefList.add(new AttributeDef("Operators", AttributeType.String));
				attrDefList.add(new AttributeDef("DefaultOperator", AttributeType.String));

				AttributeDef attrDef = new AttributeDef("AuthorizedValues", AttributeType.String);
				// Multi-valued, so the row can hold the array built by getAuthorizedValues.
				attrDef.setMultiValuation(true);
				attrDefList.add(attrDef);

				attrDef = new AttributeDef("TranslatableValuesNLS", AttributeType.String);
				attrDef.setMultiValuation(true);
				attrDefList.add(attrDef);

				InstanceSet instList = cd.getInstances();
				Instance inst;
				int refType, type;
				bool isUser;
				bool authExists;
				Object prop;
				String name;
				for(int i=0; i<instList.getCount(); i++){
					inst = instList.getItem(i);
					name = (String)LORDELORReplicaServices.getInstanceValue(inst, "Name");
					// SdtType must be present as an Integer for this cast; a missing IsUser counts
					// as false.
					type = ((java.lang.Integer)LORDELORReplicaServices.getInstanceValue(inst, "SdtType")).intValue();
					prop = LORDELORReplicaServices.getInstanceValue(inst, "IsUser");
					isUser = (prop == null)?false:((java.lang.Boolean)prop).booleanValue();
					// tp is the service's attribute type. It decides whether the row is displayed
					// and which operators it gets.
					int tp = SmartIplatformUtils.toLORDELORAttributesType(type, isUser);

					if(SmartIplatformUtils.displayAttribute(iType, name, tp)){

						// Type is set before the switch, so a row removed later in the switch has
						// already received it.
						LORDELORReplicaServices.setInstanceValue(inst, "Type", new java.lang.Integer(tp));

						authExists = false;

						prop = LORDELORReplicaServices.getInstanceValue(inst, "StRefClassType");
						// A missing StRefClassType becomes -1, which matches none of the numbered
						// cases and falls to the default branch.
						refType = (prop == null)?-1:((java.lang.Integer)prop).intValue();

						if (_trace.isTracing(1))
							_trace.traceText(SmartIplatformUtils.getAttributeInfo(iType, name, (String)LORDELORReplicaServices.getInstanceValue(inst, "Alias"), type, refType));

						switch(type){
						case 5: /* definition-defined attributes */
							if (_trace.isTracing(1))
								_trace.traceText("buildReplicaForAttrDef.remove \""+name+"\" type not supported");
							// remove(i--) steps back so that the loop's i++ lands on the row that
							// shifted into slot i. For example, after removing row 3 of 5, the
							// former row 4, now at 3, is examined next.
							instList.remove(i--);
							break;
						case 10: /* dictionary-defined attributes */
							switch(refType){
							case 5: /* Selection List */
							case 9: /* Translatable Selection List */
								authExists = true;
								// For example, StAuthValues "Red;Green;Blue" gives three
								// authorized values; a null StAuthValues leaves the column unset.
								prop = getAuthorizedValues((String)LORDELORReplicaServices.getInstanceValue(inst, "StAuthValues"));
								if (prop != null)
									LORDELORReplicaServices.setInstanceValue(inst, "AuthorizedValues", prop);

								prop = getAuthorizedValuesExt((String)LORDELORReplicaServices.getInstanceValue(inst, "StAuthValuesExt"));
								if (prop != null)
									LORDELORReplicaServices.setInstanceValue(inst, "TranslatableValuesNLS", prop);

								break;
							case 1: // Integer
							case 2: // Fixed
							case 3: // String
								// Modes 0, 1 and 2 each keep the row only for the masks listed.
								// READ and SMART_TAB_GENERAL keep it in all three modes, and any
								// other mode value keeps it always.
								switch(iQueryUserMode){
								case 0:
									// remove attributes not to be used in any other context (such as dialogs, lists, ...)
									if (!"READ".Equals(iMask) && !"SMART_TAB_GENERAL".Equals(iMask)){
										if (_trace.isTracing(1))
											_trace.traceText("buildReplicaForAttrDef.remove \""+name+"\" sdtType="+type+" queryUserMode=(none)"+iQueryUserMode+" Mask="+iMask);
										instList.remove(i--);
									}
									break;
								case 1:
									// remove attributes not to be used in search criteria
									if (!"READ".Equals(iMask) && !"SMART_TAB_GENERAL".Equals(iMask) && !"EZQUERY".Equals(iMask) && !"QUERY".Equals(iMask)){
										if (_trace.isTracing(1))
											_trace.traceText("buildReplicaForAttrDef.remove \""+name+"\" sdtType="+type+" queryUserMode=(attr)"+iQueryUserMode+" Mask="+iMask);
										instList.remove(i--);
									}
									break;
								case 2:
									// remove attributes not to be used in search results and the like
									if (!"READ".Equals(iMask) && !"SMART_TAB_GENERAL".Equals(iMask) && !"LIST".Equals(iMask)){
										if (_trace.isTracing(1))
											_trace.traceText("buildReplicaForAttrDef.remove \""+name+"\" sdtType="+type+" queryUserMode=(res)"+iQueryUserMode+" Mask="+iMask);
										instList.remove(i--);
									}
									break;
								default:
									break;
								}
								break;
							default:
								// Other reference types are dropped only for the query masks
								// EZQUERY and QUERY.
								if ("EZQUERY".Equals(iMask) || "QUERY".Equals(iMask)){ // Mask is known when queryusermode == 1
									if (_trace.isTracing(1))
										_trace.traceText("buildReplicaForAttrDef.remove \""+name+"\" for current mask \""+iMask+"\"");
									instList.remove(i--);
								}
								break;
							}
							break;
						default:
							break;
						}
						// authExists is true only for the selection-list cases, so the same tp can
						// get a different operator set when authorized values exist.
						LORDELORReplicaServices.setInstanceValue(inst, "Operators", SmartIplatformUtils.getOperators(tp, authExists));
						LORDELORReplicaServices.setInstanceValue(inst, "DefaultOperator", SmartIplatformUtils.getDefaultOperator(tp, authExists));
					} else {
						if(_trace.isTracing(1)) _trace.traceText("buildReplicaForAttrDef.remove do not display \"" + name + "\" for " + iType + " type " + tp);
						// Rows that displayAttribute rejects are removed with the same step-back
						// of the index.
						instList.remove(i--);
					}	
				}
			}
		}

		/// <summary>
		/// Returns null for a null input, so the caller leaves AuthorizedValues unset. Empty pieces
		/// are dropped: "A;;B" gives ["A","B"], and an empty string gives an empty array.
		/// </summary>
		private static String[] getAuthorizedValues(String iInfo)
		{
			String[] values = null;
			if (iInfo != null)
			{
				StringTokenizer strtok = new StringTokenizer(iInfo, ";");
				int count = strtok.countTokens();
				values = new String[count];
				for (int i = 0; i < count; i ++)
					values[i] = strtok.nextToken();
			}
			return values;
		}

		private static String[] getAuthorizedValuesExt(String iInfo)
		{
			String[] values = null;
			// Parsing is left to SmartIplatformUtils.getStringList; a null list gives null, so
			// TranslatableValuesNLS stays unset.
			Vector valuesList = SmartIplatformUtils.getStringList(iInfo);

			if (valuesList != null)
			{
				int size = valuesList.size();
				values = new String[size];
				valuesList.copyInto(values);
			}
			return values;
		}
	}
}
