/*
 * Implements the generic PPR web-service interface by turning a subset of its calls into HTTP GET
 * requests to a remote file server, whose host and port are read from the "RemoteFile" setting
 * adapter. Each request URL is built from getProtocol, getServer and getPort plus an operation
 * path and a query string. The XML reply is passed to getErrorStatus first, and listings are then
 * turned into Replica instances for documents, directories and a synthetic root by
 * build_replicaFromXML. sessionLogin has to run first, because the session id it places in the
 * token is sent with every later request, and most session-based methods return a KO Status when
 * the token or its id is missing. Package, class and attribute metadata is built locally from two
 * fixed environments, ALL and README, with aliases taken from the MetaDataRemoteFile message
 * catalog, and many interface methods only return a KO Status.
 */
namespace com.quavanex.PPRNPEWSImpl.driver.http
{
    using System;
    using System.Runtime.CompilerServices;

    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.io;
    using com.ms.vjsharp.lang;
    using com.ms.vjsharp.util;
    using com.ms.vjsharp.util.zip;


    using com.quavanex.catjremote;
    using com.quavanex.catjsystem;
    using com.quavanex.catjsystem.catjsyreplica;
    using com.quavanex.catjsystem.catjsymonitor;
    using com.quavanex.catjsystem.catjsymessages;
    using com.quavanex.catjsystem.catjsyxmlapp;
    using com.quavanex.catjsystem.catjsyxmltobj;
    using com.quavanex.catjwsinfra;
    using com.quavanex.catjwsinfra.catjwsitype;
    using com.quavanex.PPRNBbase;
    using com.quavanex.PPRNBbase.document;
    using com.quavanex.PPRNBbase.exception;
    using com.quavanex.PPRNBbase.uid;
    using com.quavanex.PPRNBbase.query;
    using com.quavanex.pprgenericws;
    using com.quavanex.PPRNBregistry;
    using com.quavanex.PPRNBregistry.services;
    using com.quavanex.PPRNBregistry.services.adapter;
    using com.quavanex.PPRNBregistry.services.document;
    using com.quavanex.PPRNPEWS.utils;

    [JavaInterfaces("1;com/quavanex/pprgenericws/IPPRGenericServices2;")]
    public partial class HTTPRemoteFileWebServiceImpl : IPPRGenericServices2
    {
        /// <summary>
        /// Setting adapter loaded by initProperties under the id from getAdapterID; every
        /// successful initProperties call replaces it, so it holds the most recently loaded
        /// settings.
        /// </summary>
        [JavaFlags(4)]
        public LORDELORSettingAdapter _settingAdapter = null;
        private const String COMPONENT_NAME = "HTTPRemoteFileWebServiceImpl";
        /// <summary>
        /// Shared trace monitor used by every instance; some call sites check isTracing(1) before
        /// building the trace text, others trace unconditionally.
        /// </summary>
        private static CATIMonitor _trace = null;

        //environments
        private static String[] environment = { "ALL", "README" };

        //Types
        private static String directory_type = CATJDirInterface.CATJDirBasicCollectionTypeInterface;
        /// <summary>
        /// Numeric type codes that getQueryType sends as the Type= parameter of GetChildren:
        /// directory 1, document 2, project 16. expandObject writes Type=2 directly, the same value
        /// as iDocType.
        /// </summary>
        private static int iDirType = 1;
        /// <summary>
        /// Class identifier for documents. getObject falls back to it for any uid whose type is not
        /// the directory type.
        /// </summary>
        private static String document_type = CATJDocInterface.CATJDocBasicCollectionTypeInterface;
        private static int iDocType = 2;
        /// <summary>
        /// Project class identifier; besides getQueryType, only the "default" package list in
        /// getClassesShortDefinition uses it.
        /// </summary>
        private static String projet_type = CATJPrjInterface.CATJPrjBasicCollectionTypeInterface;
        private static int iPRJType = 16;

        /// <summary>
        /// Cached connection settings, null until initProperties has run. getServer and getPort use
        /// the null check to decide whether to load them.
        /// </summary>
        private String serverHost = null;
        private String port = null;

        /// <summary>
        /// Parses the "datem" modification-date attribute of each listed path in
        /// build_replicaFromXML; one instance is shared by all objects of this class.
        /// </summary>
        private static readonly java.text.SimpleDateFormat _dateFormat;

        /// <summary>
        /// Synchronized on the instance, so concurrent loads on one object run one after another.
        /// Each call reloads the adapter and overwrites both serverHost and port, even when only
        /// one of them was missing.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private bool initProperties()
        {
            bool retvalue = true;

            try
            {
                // The adapter id is the same constant that build_replicaFromXML puts into every
                // PortalUID, so changing getAdapterID affects both the settings source and the
                // uids that are produced.
                _settingAdapter = LORDELORSettingAdapter.loadSettingAdapter(getAdapterID());

                serverHost = _settingAdapter.getValue("Server");
                port = _settingAdapter.getValue("Port");
            }
            catch (CATPPRAccessError e)
            {
                // A CATPPRAccessError is printed and reported as false rather than thrown.
                // serverHost and port then keep whatever values they had before.
                e.printStackTrace();
                retvalue = false;
            }

            return retvalue;
        }

        /// <summary>
        /// Fixed adapter id shared by the settings lookup and by the uids this class creates.
        /// </summary>
        public static String getAdapterID()
        {
            return "RemoteFile";
        }

        /// <summary>
        /// Unlike getServer and getPort, this reloads the settings on every call, and it returns an
        /// empty string when loading fails.
        /// </summary>
        private String getStringValue(String param)
        {
            if (!initProperties())
                return "";
            _trace.traceText(">>DriverWebServiceImpl<< getStringValue(" + param + ")");
            return _settingAdapter.getValue(param);
        }

        private String getServer()
        {
            if (serverHost==null && !initProperties())
                return "";
            return serverHost;
        }

        /// <summary>
        /// Same lazy pattern as getServer. A successful load here also refreshes serverHost.
        /// </summary>
        private String getPort()
        {
            if (port==null && !initProperties())
                return "";
            return port;
        }

        /// <summary>
        /// Every URL built in this class uses plain http with this scheme.
        /// </summary>
        private String getProtocol()
        {
            return "http";
        }

        /// <summary>
        /// Return the user profil informations on the Initial Environment.
        /// This information is returned using a ReplicaHolder which is the holder of a Replica
        /// </summary> 
        [JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
        public virtual Status getUserInformation(UserNamePassword iUserIdentity, ReplicaHolder oUserEnvironment)
        {
            // Reports success without filling oUserEnvironment, so callers get back an empty
            // holder.
            return new Status("UserInformation OK");
        }

        /// <summary>
        /// Starts a session given a nick and password and if needed and iSelectedEnvironmentgiven 
        /// the environment where the session will run This operation return a Replica which contains 
        /// all the environments from which he will be able to get a data set. 
        /// This operation returns a SessionToken which is the unique session identifier. 
        /// Any prior session initiated is closed An Error is raised if the login is incorrect 
        /// or if the session has improper rights for this operation.  A session must be le
        /// started before any call to another WS service using the rights includes session
        /// login and logout
        /// </summary> 
        [JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
        public virtual Status sessionLogin(UserNamePassword iUserIdentity, Replica iSelectedEnvironment, SessionTokenHolder oSessionId)
        {
            String pass = CryptBlackBox.cryptPassword(iUserIdentity.getUserPassword());
            String command = getProtocol() + "://" + getServer() + ":" +
                getPort() + "/Logon?User=" +
                java.net.URLEncoder.encode(iUserIdentity.getUserName()) + "&Pwd=" + pass + "&ImplId=rft";

            // The reply is checked for a server error before its contents are read.
            CATXMLNode rootNode = sendRequest(command);

            // A non-null status means the server answered with an ERROR response; that status is
            // returned unchanged as the result of the login.
            Status err_status = getErrorStatus(rootNode);
            if (err_status != null)
                return err_status;

            if (_trace.isTracing(1))
                _trace.traceText("Root Node=" + rootNode);
            if (rootNode != null)
            {
                // A usable reply starts with a "type" element; anything else falls through to KO.
                CATXMLNode foundNode = rootNode.getFirstChild();
                if (foundNode != null && StringImpl.equals(foundNode.getTag(), "type"))
                {
                    // Scans every direct child. If sessionID or logon appears more than once, the
                    // last value wins.
                    java.util.Enumeration children = rootNode.getChildren();
                    String id = null;
                    String status = null;
                    if (children != null)
                    {
                        while (children.hasMoreElements())
                        {
                            CATXMLNode child = (CATXMLNode) children.nextElement();
                            if (StringImpl.equals(child.getTag(), "sessionID"))
                                id = child.getAttributeValue("value");
                            if (StringImpl.equals(child.getTag(), "logon"))
                                status = child.getAttributeValue("value");
                        }
                        if (_trace.isTracing(1))
                            _trace.traceText("sessionID=" + id + " status=" + status);
                        // Login succeeds only when the logon value is exactly "0". The token is
                        // stored only in that case, so oSessionId is left untouched on failure.
                        if (status != null && StringImpl.equals(status, "0"))
                        {
                            SessionToken sess = new SessionToken(id);
                            oSessionId.setValue(sess);
                            return new Status("sessionLogin OK");
                        }
                    }
                }
            }
            // Reached for a null reply, a reply whose first child is not "type", a reply without
            // children, or a non-zero logon code.
            return new Status("sessionLogin KO");
        }

        /// <summary>
        /// Turns a server error reply into a Status. The reply counts as an error only when its
        /// first child is &lt;type value="ERROR"&gt;. The "key" and "message" children then give a
        /// status such as "(E12) Bad session" for key E12 and message "Bad session". Null is
        /// returned for a null root or for any non-error reply, which callers take as the signal to
        /// go on parsing.
        /// </summary>
        [JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
        private Status getErrorStatus(CATXMLNode rootNode)
        {
            Status err_status = null;
            if (_trace.isTracing(1))
                _trace.traceText("Root Node=" + rootNode);
            if (rootNode != null)
            {
                CATXMLNode foundNode = rootNode.getFirstChild();
                if (foundNode != null &&
                    StringImpl.equals("type", foundNode.getTag()) &&
                    StringImpl.equals("ERROR", foundNode.getAttributeValue("value")))
                {
                    CATXMLNode child = null;
                    String key = null;
                    String error = null;
                    java.util.Enumeration children = rootNode.getChildren();

                    // The unbraced if governs the whole while loop. A child is read as a message
                    // only when its tag is not "key".
                    if (children != null)

                        while (children.hasMoreElements())
                        {
                            child = (CATXMLNode) children.nextElement();
                            if (StringImpl.equals("key", child.getTag()))
                                key = child.getAttributeValue("value");
                            else if (StringImpl.equals("message", child.getTag()))
                                error = child.getAttributeValue("value");
                        }
                    // The status is created even when no key or message child was found, so an
                    // ERROR reply never counts as success.
                    err_status = new Status("(" + key + ") " + error);
                }
            }
            return err_status;
        }

        /// <summary>
        /// Close the initiated session. The session is closed and no other operation is available for it.
        /// </summary> 
        [JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
        public virtual Status sessionLogout(SessionToken iSessionId)
        {
            // A null token skips the server call entirely and yields KO.
            if (iSessionId != null)
            {
                String command = getProtocol() + "://" + getServer() + ":" +
                    getPort() + "/Logout?SessionID=" +
                    iSessionId.getSessionId();

                CATXMLNode rootNode = sendRequest(command);

                Status err_status = getErrorStatus(rootNode);
                if (err_status != null)
                    return err_status;

                if (rootNode != null)
                {
                    CATXMLNode foundNode = rootNode.getFirstChild();
                    if (foundNode != null && StringImpl.equals(foundNode.getTag(), "type"))
                    {
                        java.util.Enumeration children = rootNode.getChildren();
                        if (children != null)
                        {
                            String status = null;
                            while (children.hasMoreElements())
                            {
                                CATXMLNode child = (CATXMLNode) children.nextElement();
                                if (StringImpl.equals(child.getTag(), "logout"))
                                    status = child.getAttributeValue("value");
                            }
                            // As with login, only a logout value of "0" counts as success.
                            if (status != null && StringImpl.equals(status, "0"))
                                return new Status("sessionLogout OK");
                        }
                    }
                }
            }
            return new Status("sessionLogout KO");
        }

        /// <summary>
        /// Return the description of all Packages the Environment can request DataSets.
        /// An Error is raised if the session is not valid.
        /// </summary> 
        [JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
        public virtual Status getPackagesDefinition(SessionToken iSessionId, PackageDefinitionArrayHolder oPackages)
        {
            // Builds the package list locally without calling the server; only the session id has
            // to be present.
            if (iSessionId != null && iSessionId.getSessionId() != null)
            {
                // One package per entry of environment, which gives two packages: ALL and README.
                PackageDefinition[] packs = new PackageDefinition[environment.Length];
                CATSession session = CATSession.getCurrentSession();
                CATMessageCatalog catalog = session.getMessageCatalog();

                for (int i = 0; i < environment.Length; i++)
                {
                    packs[i] = new PackageDefinition();

                    // The alias is looked up under "<environment>.Alias", for example
                    // "README.Alias". When the catalog has no entry, the raw environment name is
                    // used.
                    String key = catalog.get("MetaDataRemoteFile", environment[i] + ".Alias");
                    if (key == null)
                        key = environment[i];
                    packs[i].setAlias(key);
                    // The package identifier carries the environment name both as its name and as
                    // its byte payload.
                    packs[i].setIdentifier(new PackageIdentifier(environment[i], StringImpl.getBytes(environment[i])));
                }
                oPackages.setValue(packs);
                return new Status("getPackagesDefinition OK");
            }
            return new Status("getPackagesDefinition KO");

        }

        /// <summary>
        /// Returns a list of types which description will be found in the environment
        /// given in parameter by iPackages. 
        /// If iExtensions is not null then it returns only type specializing these types.
        /// If no data is found, null will be returned. This operation return a ClassIdentifierArrayHolder
        /// which is the holder of a ClassIdentifier [class name + identifier]
        /// An Error is raised if the session is not valid.
        /// </summary> 
        [JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
        public virtual Status getClassesShortDefinition(SessionToken iSessionId, PackageIdentifier[] iPackages, ClassIdentifierArrayHolder oTypes)
        {
            // Writes a marker line to standard output on every call, separately from the trace
            // monitor.
            java.lang.System.@out.println("**************getClassesShortDefinition***************");
            // Only the first package is looked at; any further packages are ignored.
            if (iSessionId != null && iSessionId.getSessionId() != null && iPackages != null && iPackages.Length > 0)
            {
                ClassIdentifier[] classes = null;
                CATSession session = CATSession.getCurrentSession();
                // "default" yields directory, document and project classes; "details" yields
                // directory and document only. Any other name, including ALL and README, leaves
                // classes null and produces KO.
                if (StringImpl.equals(iPackages[0].getName(), "default"))
                {
                    // Aliases come from the catalog with no fallback, so a missing catalog entry
                    // gives a ClassIdentifier with a null alias.
                    classes = new ClassIdentifier[] {   new ClassIdentifier(session.getMessageCatalog().get("MetaDataRemoteFile", directory_type + ".Alias"), StringImpl.getBytes(directory_type)),
						new ClassIdentifier(session.getMessageCatalog().get("MetaDataRemoteFile", document_type + ".Alias"), StringImpl.getBytes(document_type)),
						new ClassIdentifier(session.getMessageCatalog().get("MetaDataRemoteFile", projet_type + ".Alias"), StringImpl.getBytes(projet_type))};
                }
                else if (StringImpl.equals(iPackages[0].getName(), "details"))
                {
                    classes = new ClassIdentifier[] {   new ClassIdentifier(session.getMessageCatalog().get("MetaDataRemoteFile", directory_type + ".Alias"), StringImpl.getBytes(directory_type)),
						new ClassIdentifier(session.getMessageCatalog().get("MetaDataRemoteFile", document_type + ".Alias"), StringImpl.getBytes(document_type))};
                }

                if (classes != null) 	// null if no type is found
                {
                    oTypes.setValue(classes);
                    return new Status("getClassesShortDefinition OK");
                }
            }
            return new Status("getClassesShortDefinition KO");
        }


        /// <summary>
        /// Not supported: like the other one-line methods in this class, it returns a KO Status and
        /// leaves its output holder untouched.
        /// </summary>
        [JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
        public virtual Status getClassDefinition(SessionToken iSessionId, ClassIdentifier iClassId, ReplicaHolder oClassDefinition)
        {
            return new Status("getClassDefinition KO");
        }

        [JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
        public virtual Status getAttributesDefinition(SessionToken iSessionId, ClassIdentifier iType, ClassIdentifier[] iExtensions, ModeClause iModeClause, ReplicaHolder oAttributes)
        {
            if (iSessionId != null && iSessionId.getSessionId() != null)
            {
                // The package id is decoded from the class identifier's byte payload. When that
                // payload is null, packageID stays null, and get_AttributesDefinition then chooses
                // its branch from the mode clause alone.
                sbyte[] packageID_tab = iType.getpkID();
                String packageID = null;
                if (packageID_tab != null)
                    packageID = StringImpl.createString(packageID_tab);
                // The Replica is filled in place by get_AttributesDefinition and then handed back
                // to the caller, so the caller gets OK even when no attribute rows were added.
                Replica attributes = new Replica("getAttributesDefinition");
                get_AttributesDefinition(packageID,
                    iType.getName(),
                    iModeClause, //Mode clause
                    attributes);
                oAttributes.setValue(attributes);
                return new Status("getAttributesDefinition OK");
            }
            return new Status("getAttributesDefinition KO");
        }

        [JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
        public virtual Status getAttributesDefinitions(SessionToken iSessionId, ClassAndExtensions[] iTypes, ModeClause iModeClause, ReplicaHolder oAttributes)
        {
            return new Status("getAttributesDefinitions KO");
        }

        [JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
        public virtual Status getAttributesDisplayDefinition(SessionToken iSessionId, ClassIdentifier iType, ClassIdentifier[] iExtensions, ModeClause iModeClause, ReplicaHolder oAttributes, com.quavanex.pprgenericws.pprvisualdef.LORDELORDisplayDefinitionHolder oDisplayCharacteristics)
        {
            return new Status("getAttributesDisplayDefinition KO");
        }


        [JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
        public virtual Status getAttributesDisplayDefinitions(SessionToken iSessionId, ClassAndExtensions[] iTypes, ModeClause iModeClause, ReplicaHolder oAttributes, com.quavanex.pprgenericws.pprvisualdef.LORDELORDisplayDefinitionArrayHolder oDisplayCharacteristics)
        {
            return new Status("getAttributesDisplayDefinitions KO");
        }

        /// <summary>
        /// Creating, deleting and updating objects are not supported; these methods report KO
        /// without contacting the server.
        /// </summary>
        [JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
        public virtual Status createObject(SessionToken iSessionId, Replica iData, IdentifierHolder oObjectIdentifier)
        {
            return new Status("createObject KO");

        }

        [JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
        public virtual Status createObjects(SessionToken iSessionId, Replica iData, IdentifierArrayHolder oObjectIdentifiers)
        {
            return new Status("createObjects KO");
        }

        [JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
        public virtual Status deleteObject(SessionToken iSessionId, Identifier iObjectIdentifier)
        {
            return new Status("deleteObject KO");
        }

        [JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
        public virtual Status deleteObjects(SessionToken iSessionId, Identifier[] iObjectIdentifiers)
        {
            return new Status("deleteObjects KO");
        }

        [JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
        public virtual Status updateObjects(SessionToken iSessionId, Replica iData)
        {
            return new Status("updateObjects KO");
        }

        [JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
        public virtual Status getObject(SessionToken iSessionId, Identifier iObjectIdentifier, SelectClause iSelectClause, ReplicaHolder oResults)
        {
            // Fetches one object. A uid whose id is "root" is answered locally; any other id is
            // fetched from the server with GetProperties, and both kinds of reply go through
            // build_replicaFromXML.
            if (iSessionId != null && iSessionId.getSessionId() != null)
            {
                // The identifier bytes are decoded into a string and parsed as a PortalUID. If
                // parsing gives null, the method returns KO.
                PortalUID uid = PortalUIDServices.convertToUID(StringImpl.createString(iObjectIdentifier.getIdentifier()));
                if (uid != null)
                {
                    // The uid id is either a path on the remote server or the literal "root".
                    String path = uid.getID();

                    CATXMLNode rootNode = null;
                    // Only the mask "_TREEMASK" selects the ALL environment. Any other mask,
                    // including null when the select clause has no MaskName tag, selects README
                    // and so the detailed attribute set.
                    String mask_clause = getMaskFromSelectExpression(iSelectClause);
                    String environmentID = null;
                    if (StringImpl.equals("_TREEMASK", mask_clause))//TreeMask					
                        environmentID = environment[0];//<Environment Value="ALL" />
                    else
                        environmentID = environment[1];//<Environment Value="README" />

                    _trace.traceText("getObject _id=" + path + " Type=" + uid.getType() + " Mask=" + environmentID + " mask_clause=" + mask_clause);
                    String command = null;
                    // The root object needs no request. A response with one pathlist/path of type
                    // -1 is built here, carrying the uid's Nickname parameter as its name and the
                    // uid string itself. build_replicaFromXML turns it into a single instance with
                    // _WS_UID_ and Name only, and forcing ALL keeps that replica light.
                    if (StringImpl.equals(path, "root"))
                    {
                        environmentID = environment[0];
                        rootNode = new CATXMLNode("response");
                        rootNode.setAttr("version", 1);
                        {
                            CATXMLNode pathlist = new CATXMLNode("pathlist");
                            {
                                CATXMLNode rootObj = new CATXMLNode("path");
                                rootObj.setAttr("type", -1);
                                java.util.Hashtable parameters = uid.extractParameters();
                                String _name = (String) parameters.get("Nickname");
                                rootObj.setAttr("name", _name);
                                rootObj.setAttr("uid", uid.ToString());
                                pathlist.addChild(rootObj);
                            }
                            rootNode.addChild(pathlist);
                        }

                    }
                    else
                    {
                        // For example, path "/a b/" with the README mask gives
                        // ".../GetProperties?SessionID=42&Path=%2Fa+b%2F&Mask=README".
                        command = getProtocol() + "://" + getServer() + ":" +
                                    getPort() + "/GetProperties?SessionID=" +
                                    iSessionId.getSessionId() + "&Path=" +
                                    java.net.URLEncoder.encode(path) + "&Mask=" +
                                    environmentID;
                        rootNode = sendRequest(command);
                    }
                    // For the synthetic root the first child is "pathlist" rather than "type", so
                    // no error status is produced.
                    Status err_status = getErrorStatus(rootNode);
                    if (err_status != null)
                        return err_status;

                    if (rootNode != null)
                    {
                        Replica results = new Replica("getObject Result");
                        //Translate return into replica
                        String className = document_type;
                        if (StringImpl.equals(uid.getType(), directory_type))
                            className = directory_type;
                        // The computed class name goes into the typeID parameter, which decides
                        // whether Size is added in README mode. The uid's own type string goes
                        // into the className parameter, which names the ClassDef in the replica.
                        build_replicaFromXML(rootNode, environmentID, className, uid.getType(), results);
                        oResults.setValue(results);
                        return new Status("getObject OK");
                    }
                }
            }
            return new Status("getObject KO");
        }

        [JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
        public virtual Status getObjects(SessionToken iSessionId, Identifier[] iIdentifiers, SelectClause iSelectClause, ReplicaHolder oResults)
        {
            return new Status("getObjects KO");
        }

        /// <summary>
        /// Extracts the text between the first &lt;MaskName&gt; and &lt;/MaskName&gt;, trimmed. For
        /// example, "&lt;MaskName&gt; _TREEMASK &lt;/MaskName&gt;" gives "_TREEMASK". Null is
        /// returned when the opening tag is missing or the closing tag is missing or comes first.
        /// </summary>
        [JavaFlags(12)]
        public static String getMaskFromSelectExpression(SelectClause exp)
        {
            String expValue = exp.getValue();
            int searchMaskIndex = StringImpl.indexOf(expValue, "<MaskName>");
            int searchEndMaskIndex = StringImpl.indexOf(expValue, "</MaskName>");
            if (searchMaskIndex < 0)
                return null;
            if (searchEndMaskIndex < searchMaskIndex)
                return null;
            return StringImpl.trim(StringImpl.substring(expValue, searchMaskIndex + StringImpl.length("<MaskName>"), searchEndMaskIndex));
        }

        /// <summary>
        /// Builds one ClassDef named className with the attributes _WS_UID_, Name and Path, then
        /// adds one instance for each child of the reply's first pathlist element. In README mode
        /// it also declares Modified, plus Size when typeID is the document type, and fills them
        /// from the datem and sizeo attributes.
        /// </summary>
        private static void build_replicaFromXML(CATXMLNode node, String maskID, String typeID, String className, Replica replica)
        {
            _trace.traceText("build_replicaFromXML maskID=" + maskID + " typeID=" + typeID +
                " className=" + className);
            // The light flag stays true for every mask except README, and it suppresses the date
            // and size values for each instance.
            bool light = true;
            ClassDef classDef = replica.createClassDef(className);
            classDef.getAttributes().add(new AttributeDef("_WS_UID_", AttributeType.String));
            //workaround to allow displaying columns headers according to the attribute names
            classDef.getAttributes().add(new AttributeDef("Name", AttributeType.String));
            classDef.getAttributes().add(new AttributeDef("Path", AttributeType.String));

            if (StringImpl.equals(maskID, environment[1]))//<environmentID=README>
            {
                light = false;
                classDef.getAttributes().add(new AttributeDef("Modified", AttributeType.Date));
                if (StringImpl.equals(typeID, document_type))
                    classDef.getAttributes().add(new AttributeDef("Size", AttributeType.Integer));
            }

            // Only the first direct pathlist child is read. Without one, the replica holds the
            // ClassDef but no instances.
            CATXMLNode pathList = findChild(node, "pathlist");
            _trace.traceText("build_replicaFromXML pathList=" + pathList);
            if (pathList != null)
            {
                java.util.Enumeration children = pathList.getChildren();
                while (children.hasMoreElements())
                {
                    CATXMLNode child = (CATXMLNode) children.nextElement();

                    // The type attribute is parsed with Integer.parseInt, so a missing or
                    // non-numeric value throws out of the method. Values 0, 1 and -1 are handled;
                    // any other value produces no instance.
                    Instance xmlInstance = null;
                    //va recevoir 0 -> document 1 -> directory -1 -> other 					
                    int iType = java.lang.Integer.parseInt(child.getAttributeValue("type"));
                    //uid
                    //workaround to allow displaying columns headers according to the attribute names
                    switch (iType)
                    {
                        case 0:
                            xmlInstance = classDef.createInstance();
                            String name = child.getAttributeValue("name");
                            String dir = child.getAttributeValue("dir");
                            // The uid id is dir concatenated with name. For example, dir "/a/" and
                            // name "x.txt" give "/a/x.txt". The uid type comes from the document
                            // extension of the name.
                            PortalUID purid = PortalUID.getPortalUID(getAdapterID(), maskID, dir + name, LORDELORDocumentServices.getDocumentExtension(name));
                            // The display name is stored in the uid as Nickname; getObject reads
                            // that parameter back for a root uid.
                            purid.addParameter("Nickname", name);
                            LORDELORReplicaServices.setInstanceValue(xmlInstance, "_WS_UID_", purid.ToString());
                            LORDELORReplicaServices.setInstanceValue(xmlInstance, "Name", name);
                            LORDELORReplicaServices.setInstanceValue(xmlInstance, "Path", dir);
                            if (!light)
                            {
                                try
                                {
                                    // A date that cannot be parsed is printed and skipped, which
                                    // leaves Modified unset while the instance is still added.
                                    Object o = _dateFormat.parse(child.getAttributeValue("datem"));
                                    LORDELORReplicaServices.setInstanceValue(xmlInstance, "Modified", o);
                                }
                                catch (java.text.ParseException pe)
                                {
                                    pe.printStackTrace();
                                }
                                // sizeo is converted with the Integer string constructor, which is
                                // outside the try block, so a non-numeric size is not caught here.
                                LORDELORReplicaServices.setInstanceValue(xmlInstance, "Size", new java.lang.Integer(child.getAttributeValue("sizeo")));
                            }
                            break;
                        // Directories get a uid typed as directory_type. Their datem is parsed
                        // only when it is present, and they never get a Size value.
                        case 1:
                            {
                                xmlInstance = classDef.createInstance();
                                String dirName = child.getAttributeValue("name");
                                String subDir = child.getAttributeValue("dir");
                                String type = directory_type;
                                PortalUID subDirPurid = PortalUID.getPortalUID(getAdapterID(), maskID, subDir + dirName, type);
                                subDirPurid.addParameter("Nickname", dirName);
                                LORDELORReplicaServices.setInstanceValue(xmlInstance, "_WS_UID_", subDirPurid.ToString());
                                LORDELORReplicaServices.setInstanceValue(xmlInstance, "Name", dirName);
                                LORDELORReplicaServices.setInstanceValue(xmlInstance, "Path", subDir);
                                if (!light)
                                {
                                    try
                                    {

                                        String datem = child.getAttributeValue("datem");
                                        if (datem != null)
                                        {
                                            Object o = _dateFormat.parse(datem);
                                            LORDELORReplicaServices.setInstanceValue(xmlInstance, "Modified", o);
                                        }
                                    }
                                    catch (java.text.ParseException pe)
                                    {
                                        pe.printStackTrace();
                                    }

                                }
                            }
                            break;
                        // A type -1 entry carries a ready-made uid string, which is copied
                        // verbatim; it gets no Path, date or size.
                        case -1:

                            xmlInstance = classDef.createInstance();
                            String trueName = child.getAttributeValue("name");
                            String comesFrom = child.getAttributeValue("uid");
                            LORDELORReplicaServices.setInstanceValue(xmlInstance, "_WS_UID_", comesFrom);
                            LORDELORReplicaServices.setInstanceValue(xmlInstance, "Name", trueName);
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first direct child whose tag matches, stopping the scan as soon as one is
        /// found. Returns null when there is no match or no children.
        /// </summary>
        private static CATXMLNode findChild(CATXMLNode node, String tagID)
        {
            CATXMLNode foundNode = null;
            java.util.Enumeration children = node.getChildren();
            if (children != null)
                while (children.hasMoreElements() && foundNode == null)
                {
                    CATXMLNode child = (CATXMLNode) children.nextElement();
                    if (StringImpl.equals(child.getTag(), tagID))
                        foundNode = child;
                }
            return foundNode;
        }

        // return -1 --> unkwown
        private static int getQueryType(String sType)
        {
            // Maps a class identifier to the numeric Type code for GetChildren. For example,
            // document_type gives 2 and directory_type gives 1. An unknown or null type gives -1,
            // which queryObjects still sends as Type=-1.
            int type = -1;
            if (StringImpl.equals(sType, document_type))//<type value="Document">
                type = iDocType;
            else if (StringImpl.equals(sType, directory_type))//<type value="CATPPR_Directory">
                type = iDirType;
            else if (StringImpl.equals(sType, projet_type))//<type value="Project">
                type = iPRJType;
            return type;
        }

        //directory is no document
        private static bool isDocumentType(String classID)
        {
            // XOR with true negates the comparison, so the result is true for every classID except
            // directory_type, including null and the project type.
            bool result = true;
            return StringImpl.equals(directory_type, classID) ^ result;
        }

        /// <summary>
        /// Writes attribute metadata as rows of a ClassDef named packageID+classID; for example,
        /// "ALL" and "Doc" give "ALLDoc". Each row describes one attribute through Name, its
        /// catalog Alias when one exists, a numeric Type and the allowed query Operators. Which
        /// rows appear depends on the package, the mode and the class.
        /// </summary>
        private static void get_AttributesDefinition(String packageID, String classID, ModeClause iModeClause, Replica replica)
        {
            _trace.traceText("get_AttributesDefinition packageID=" + packageID + " classID=" + classID +
                " modeClause=" + (iModeClause != null ? iModeClause.getClause() : null));
            String mode = iModeClause != null ? iModeClause.getClause() : null;
            CATSession session = CATSession.getCurrentSession();
            //workaround to allow displaying columns headers according to the attribute names
            ClassDef classDef = replica.createClassDef(packageID + classID);
            classDef.getAttributes().add(new AttributeDef("_WS_UID_", AttributeType.String));
            AttributeDef attAttValue = new AttributeDef("Name", AttributeType.String);
            AttributeDef attAlias = new AttributeDef("Alias", AttributeType.String);
            AttributeDef attType = new AttributeDef("Type", AttributeType.Integer);
            AttributeDef attOperators = new AttributeDef("Operators", AttributeType.String);

            classDef.getAttributes().add(attAttValue);
            classDef.getAttributes().add(attAlias);
            classDef.getAttributes().add(attType);
            classDef.getAttributes().add(attOperators);

            String alias = null;

            // ALL applies only when the mode is not READ. It always lists Name with LIKE,EQUALS,
            // and it adds Path with no operators unless the mode is EZQUERY.
            if (StringImpl.equals(packageID, environment[0]) && !StringImpl.equals("READ", mode))//<environmentID=ALL>
            {
                Instance attInstance = classDef.createInstance();
                LORDELORReplicaServices.setInstanceValue(attInstance, "Name", "Name");
                alias = session.getMessageCatalog().get("MetaDataRemoteFile",
                    "Name.Alias");

                if (alias != null)
                    LORDELORReplicaServices.setInstanceValue(attInstance, "Alias", alias);
                //CATSTRINGTYPE   : type string
                LORDELORReplicaServices.setInstanceValue(attInstance, "Type", new java.lang.Integer(0));
                LORDELORReplicaServices.setInstanceValue(attInstance, "Operators", "LIKE,EQUALS");
                if (!StringImpl.equals("EZQUERY", mode))
                {
                    attInstance = classDef.createInstance();
                    LORDELORReplicaServices.setInstanceValue(attInstance, "Name", "Path");
                    alias = session.getMessageCatalog().get("MetaDataRemoteFile",
                        "Path.Alias");

                    if (alias != null)
                        LORDELORReplicaServices.setInstanceValue(attInstance, "Alias", alias);
                    //CATSTRINGTYPE   : type string
                    LORDELORReplicaServices.setInstanceValue(attInstance, "Type", new java.lang.Integer(0));
                    LORDELORReplicaServices.setInstanceValue(attInstance, "Operators", "");
                }
            }
            else if (StringImpl.equals(packageID, environment[1]) || StringImpl.equals("READ", mode))//<environmentID=README>
            {
                Instance attInstance = null;
                if (StringImpl.equals(directory_type, classID) || isDocumentType(classID))
                {
                    attInstance = classDef.createInstance();
                    LORDELORReplicaServices.setInstanceValue(attInstance, "Name", "Name");
                    alias = session.getMessageCatalog().get("MetaDataRemoteFile",
                        "Name.Alias");

                    if (alias != null)
                        LORDELORReplicaServices.setInstanceValue(attInstance, "Alias", alias);
                    //CATSTRINGTYPE   : type string
                    LORDELORReplicaServices.setInstanceValue(attInstance, "Type", new java.lang.Integer(0));
                    LORDELORReplicaServices.setInstanceValue(attInstance, "Operators", "LIKE,EQUALS");


                    // EZQUERY mode and the DEFAULTTREEROOT class get only the Name row. Otherwise
                    // Path and Modified follow with EQUALS, and Size is added only for classes
                    // other than the directory type.
                    if (!StringImpl.equals("EZQUERY", mode) && !StringImpl.equals("DEFAULTTREEROOT", classID))
                    {
                        attInstance = classDef.createInstance();
                        LORDELORReplicaServices.setInstanceValue(attInstance, "Name", "Path");
                        alias = session.getMessageCatalog().get("MetaDataRemoteFile",
                            "Path.Alias");
                        if (alias != null)
                            LORDELORReplicaServices.setInstanceValue(attInstance, "Alias", alias);
                        //CATSTRINGTYPE   : type string
                        LORDELORReplicaServices.setInstanceValue(attInstance, "Type", new java.lang.Integer(0));
                        LORDELORReplicaServices.setInstanceValue(attInstance, "Operators", "EQUALS");

                        attInstance = classDef.createInstance();
                        LORDELORReplicaServices.setInstanceValue(attInstance, "Name",
                            "Modified");
                        alias = session.getMessageCatalog().get("MetaDataRemoteFile",
                            "Modified.Alias");
                        if (alias != null)
                            LORDELORReplicaServices.setInstanceValue(attInstance, "Alias", alias);
                        //CATDATETYPE : Date
                        LORDELORReplicaServices.setInstanceValue(attInstance, "Type", new java.lang.Integer(10));
                        LORDELORReplicaServices.setInstanceValue(attInstance, "Operators", "EQUALS");
                        if (isDocumentType(classID))
                        {
                            attInstance = classDef.createInstance();
                            LORDELORReplicaServices.setInstanceValue(attInstance, "Name",
                                "Size");
                            alias = session.getMessageCatalog().get("MetaDataRemoteFile",
                                "Size.Alias");
                            if (alias != null)
                                LORDELORReplicaServices.setInstanceValue(attInstance, "Alias", alias);
                            //CATINTEGERTYPE : Integer
                            LORDELORReplicaServices.setInstanceValue(attInstance, "Type", new java.lang.Integer(1));
                            LORDELORReplicaServices.setInstanceValue(attInstance, "Operators", "EQUALS");
                        }
                    }
                }
            }
        }

        [JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
        public virtual Status queryObjectsCount(SessionToken iSessionId, SelectExpression iSelectExpression, IntHolder oResultsCount)
        {
            // Reports a count of -1 without querying the server whenever a session id is present.
            if (iSessionId != null && iSessionId.getSessionId() != null)
            {
                {
                    oResultsCount.setValue(-1);
                    return new Status("queryObjectsCount OK");
                }
            }
            return new Status("queryObjectsCount KO");
        }

        [JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
        public virtual Status queryObjects(SessionToken iSessionId, SelectExpression iSelectExpression, int StartRange, int EndRange, ReplicaHolder oResults)
        {
            if (iSessionId != null && iSessionId.getSessionId() != null)
            {
                _trace.traceText("SelectExpression=" + iSelectExpression.getValue());
                // The select expression text is parsed as a criteria document that supplies the
                // search type, name conditions, contexts, environment, type name and sorts.
                LORDELORCriteria inputCriteria = LORDELORCriteria.readCriteria(new java.io.StringReader(iSelectExpression.getValue()));
                _trace.traceText("SearchType=" + inputCriteria.getSearchType() + " SIMPLE=" + LORDELORCriteria.SIMPLE);
                String name = null;
                // A SIMPLE search uses its search string; search type 6 uses the operand of the
                // first condition on Name. Any other search type, or a type-6 search without a
                // Name condition, leaves name null and returns KO.
                switch (inputCriteria.getSearchType())
                {
                    case LORDELORCriteria.SIMPLE:
                        name = inputCriteria.getSearchString();
                        break;
                    case 6:
                        java.util.Vector contrainsName = inputCriteria.getConditionsOn("Name");
                        if (!contrainsName.isEmpty())
                        {
                            LORDELORCriteriaCondition child1 = (LORDELORCriteriaCondition) contrainsName.firstElement();
                            name = child1.getOperand();
                        }
                        break;
                    default:
                        break;
                }

                if (name != null)
                {

                    // 20130107 : handle subcontexts in the input criteria
                    int numContext = inputCriteria.getNumContexts();
                    // Only the root id of the first context is sent, as the Path parameter;
                    // further contexts are ignored.
                    String path = null;
                    if (numContext != 0)
                    {
                        LORDELORCriteriaContext context = inputCriteria.getContextAt(0);
                        path = context.getRootId();
                    }


                    // A value of -1 from getMaxQueryResult is treated as no limit in the Max
                    // computation below.
                    int iMaxQueryResult = getMaxQueryResult();

                    // For example, a document search for "rep" in README gives
                    // "Type=2&Criteria=rep&Mask=README&Level=-1".
                    java.lang.StringBuffer arg = new java.lang.StringBuffer("Type=" + getQueryType(inputCriteria.getTypeName()) +
                        "&Criteria=" + java.net.URLEncoder.encode(name) + "&Mask=" + inputCriteria.getEnvironment() +
                        "&Level=-1");

                    if (path != null)
                        arg.append("&Path=" + java.net.URLEncoder.encode(path));

                    // Only the first sort criterion is used.
                    LORDELORCriteriaSort sort = (inputCriteria.getNumSorts() != 0) ? inputCriteria.getSortAt(0) : null;

                    // Max is one more than EndRange when a range is requested, capped by the
                    // configured maximum. For example, EndRange 49 gives Max=50, or Max=30 with a
                    // limit of 30. With EndRange -1 or a sort, only the limit applies, and nothing
                    // is sent when the limit is -1.
                    if (EndRange == -1 || sort != null) // request to get all the objects ,  or sorting required
                    {
                        if (iMaxQueryResult != -1) // but not greater than max if any
                            arg.append("&Max=" + iMaxQueryResult);
                    }
                    else
                    {
                        if (iMaxQueryResult == -1)  // one more than requested, -1 if any
                            arg.append("&Max=" + (EndRange + 1));
                        else 							 // but not greater than max
                            arg.append("&Max=" + java.lang.Math.min(iMaxQueryResult, EndRange + 1));
                    }
                    String command = getProtocol() + "://" + getServer() + ":" +
                        getPort() + "/GetChildren?SessionID=" +
                        iSessionId.getSessionId() + "&" + arg.ToString();
                    CATXMLNode rootNode = sendRequest(command);

                    Status err_status = getErrorStatus(rootNode);
                    if (err_status != null)
                        return err_status;

                    if (rootNode != null)
                    {
                        Replica results = new Replica("queryObjects Result");

                        // The criteria environment selects the attribute set, and the criteria
                        // type name both names the ClassDef and decides whether Size is included.
                        build_replicaFromXML(rootNode, inputCriteria.getEnvironment(), inputCriteria.getTypeName(), inputCriteria.getTypeName(), results);
                        oResults.setValue(results);
                        // Sorting happens after the replica is built, on the top-level instances
                        // of that type-name class, so it orders only the rows the server returned
                        // and not the whole remote result set.
                        if (sort != null)
                        {
                            // sort the top level child Instance results according to the sort criteria
                            LORDELORReplicaSortServices rr_Sort = new LORDELORReplicaSortServices(oResults, inputCriteria.getTypeName());
                            rr_Sort.sort(sort.getAttributeName(), sort.getAscending());
                        }
                        return new Status("queryObjects OK");
                    }
                }
            }
            return new Status("queryObjects KO");
        }

        /// <summary>
        /// Counting expansions and expanding several objects at once are not supported; these
        /// methods return KO.
        /// </summary>
        [JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
        public virtual Status expandObjectCount(SessionToken iSessionId, Identifier iStartObjectIdentifier, String iRelationName, DirEnum iDirection, SelectExpression iSelectExpression, int iNumberOfLevels, IntHolder oNumberOfEntities)
        {
            return new Status("expandObjectCount KO");
        }

        [JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
        public virtual Status expandObject(SessionToken iSessionId, Identifier iStartObjectIdentifier, String iRelationName, DirEnum iDirection, SelectExpression iSelectExpression, int iNumberOfLevels, ReplicaHolder oResults)
        {
            // Lists the children of one object. The root uid uses GetRoot; any other path uses
            // GetChildren with the ALL mask, and the reply goes through build_replicaFromXML.
            if (iSessionId != null && iSessionId.getSessionId() != null)
            {
                PortalUID uid = PortalUIDServices.convertToUID(StringImpl.createString(iStartObjectIdentifier.getIdentifier()));
                _trace.traceText("expandObject Object=" + uid.ToString() + " SelectExpression=" +
                    iSelectExpression.getValue() + " iNumberOfLevels=" + iNumberOfLevels);

                String command = null;
                // For example, session "42" gives ".../GetRoot?SessionID=42&Mask=ALL".
                if (StringImpl.equals(uid.getID(), "root"))
                {
                    command = getProtocol() + "://" + getServer() + ":" +
                                getPort() + "/GetRoot?SessionID=" +
                                iSessionId.getSessionId() + "&Mask=" +
                                environment[0];
                }
                else
                {
                    LORDELORCriteria inputCriteria = LORDELORCriteria.readCriteria(new java.io.StringReader(iSelectExpression.getValue()));

                    // The requested depth is reduced by one before it is sent, and -1 (unlimited)
                    // is kept as it is. For example, 3 levels are sent as Level=2.
                    if (iNumberOfLevels != -1)
                        iNumberOfLevels--;

                    // Sort is fixed at 0 and Type at 2, the same value as iDocType, whatever the
                    // select expression contains.
                    int sort = 0;
                    String arg = "Path=" + java.net.URLEncoder.encode(uid.getID()) +
                        "&Type=2" +
                        "&Mask=" + environment[0] + //ALL
                        "&Level=" + iNumberOfLevels +
                        "&Sort=" + java.lang.Integer.toString(sort);

                    command = getProtocol() + "://" + getServer() + ":" +
                                getPort() + "/GetChildren?SessionID=" +
                                iSessionId.getSessionId() + "&" + arg;
                }
                CATXMLNode rootNode = sendRequest(command);

                Status err_status = getErrorStatus(rootNode);
                if (err_status != null)
                    return err_status;

                if (rootNode != null)
                {
                    Replica results = new Replica("expandObject Result");

                    // The ClassDef is named "ExpandResult", and the ALL mask keeps the instances
                    // light, without Modified or Size.
                    build_replicaFromXML(rootNode, environment[0], "ALL", "ExpandResult", results);
                    oResults.setValue(results);
                    return new Status("expandObject OK");

                }
            }
            return new Status("expandObject KO");
        }


        [JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
        public virtual Status expandObjectsCount(SessionToken iSessionId, Identifier[] iStartObjectIdentifiers, String iRelationName, DirEnum iDirection, SelectExpression iSelectExpression, int iNumberOfLevels, IntHolder oNumberOfEntities)
        {
            return new Status("expandObjectsCount KO");
        }

        [JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
        public virtual Status expandObjects(SessionToken iSessionId, Identifier[] iStartObjectIdentifiers, String iRelationName, DirEnum iDirection, int iNumberOfLevels, SelectExpression iSelectExpression, ReplicaHolder oResults)
        {
            return new Status("expandObjects KO");
        }

        /// <summary>
        /// Streaming documents is not supported; callers have to use getDocumentURL instead.
        /// </summary>
        [JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
        [Obsolete]
        public virtual Status getDocumentStream(SessionToken iSessionId, Identifier iObjectIdentifier, ReplicaHolder oStreamedDocument)
        {
            return new Status("getDocumentStream KO");
        }

        [JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
        public virtual Status getDocumentStream1(SessionToken iSessionId, Identifier iObjectIdentifier, MimeInfoHolder oMime, ReplicaHolder oStreamedDocument)
        {
            return new Status("getDocumentStream1 KO");
        }

        [JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
        public virtual Status getDocumentURL(SessionToken iSessionId, Identifier iObjectIdentifier, StringHolder oDocumentURL)
        {
            // Builds a Download URL locally, with no server request, so the session is only
            // checked for presence. For example, path "/a/x.txt" gives
            // ".../Download?SessionID=42&Path=%2Fa%2Fx.txt".
            if (iSessionId != null && iSessionId.getSessionId() != null)
            {
                PortalUID uid = PortalUIDServices.convertToUID(StringImpl.createString(iObjectIdentifier.getIdentifier()));
                if (uid != null)
                {
                    String path = uid.getID();
                    String docName = getProtocol() + "://" + getServer() + ":" +
                       getPort() + "/Download?SessionID=" +
                       iSessionId.getSessionId() + "&Path=" +
                       java.net.URLEncoder.encode(path);

                    _trace.traceText("DocumentURL=" + docName);
                    oDocumentURL.setValue(docName);
                    return new Status("getDocumentURL OK");
                }
            }
            return new Status("getDocumentURL KO");
        }
    }
}
