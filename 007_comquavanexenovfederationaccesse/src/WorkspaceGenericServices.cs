/*
 * Answers the portal's generic web-service requests against the workspace database. createObjects
 * stores documents and bookmarks, getDocumentStream returns a document's content, deleteObjects
 * removes documents, and queryObjects searches documents by metadata. Every other operation of
 * IPPRGenericServices2 returns a "not supported" status. The operations work on
 * CATSession.getCurrentSession(), and the session token passed in is not read. Document rows go
 * through an IFavoritesPersistency chosen by the DBType setting, while workspace, bookmark and
 * document records go through LORDELORAccess. Identifiers travel as PortalUID text turned into
 * bytes, and getID strips their parameters so that ids returned by createObjects can be passed to
 * deleteObjects and getDocumentStream.
 */
using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyreplica;
using com.quavanex.catjsystem.catjsysso;
using com.quavanex.catjwsinfra;
using com.quavanex.catjwsinfra.catjwsitype;
using com.quavanex.pprgenericws;
using com.quavanex.pprgenericws.pprvisualdef;
using com.quavanex.PPRNBbase.query;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.enovfederationaccess.enovfedeutils;
using com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces;

namespace com.quavanex.enovfederationaccess.enovfdasoap
{
	/// <summary>
	/// The web service of the adapters "Workspace" and "Persistency" (registered as their
	/// WebService): the workspace database served to the portal's own widgets, for the user of the
	/// session it serves.
	/// - createObjects: a "Document" instance (DNAME, DOWNER, DMIMETYPE, DBLOB or FILEPATH, the
	///   file whose bytes it takes) is stored as a document of its own, identified
	///   UID/Persistency/default/&lt;guid&gt;.&lt;mime type&gt;?Nickname=&lt;name&gt;&amp;Size=&lt;bytes&gt;, which no
	///   workspace holds (the caller bookmarks it where it belongs); a "Bookmark" instance (DNAME, DPATH, DOWNER, DMIMETYPE,
	///   FOLDERTYPE) is a bookmark of DPATH in the session's current folder, else in the owner's
	///   folder of the category FOLDERTYPE.
	/// - getDocumentStream: a "Document" replica of the document's DNAME, DMIMETYPE and DBLOB.
	/// - deleteObject(s): removes such documents.
	/// - queryObjects: the documents that a criteria's Document_Meta conditions find (SearchType 0:
	///   at least one of the metadata, 1: all of them, 2: exactly them; Document_Mimetype: that
	///   mime type) in the workspaces the user may read, as "Document" instances (UID, DOCPath,
	///   DOCName).
	/// - sessionLogin: a token for a user of the PO.
	/// Other requests are answered "... failed: not supported".
	/// </summary>
	public class WorkspaceGenericServices : IPPRGenericServices2
	{
		/// <summary>
		/// First part of every document PortalUID built in createDocument; bookmarks use the
		/// "Workspace" adapter instead.
		/// </summary>
		public const System.String PERSISTENCY_ADAPTER = "Persistency";

		/// <summary>
		/// Written to only in createDocument, and only while the trace is activated.
		/// </summary>
		private static CATTrace _trace = CATTrace.getTrace("WorkspaceGenericServices");

		public WorkspaceGenericServices()
		{
		}

		private static Status notSupported(System.String iRequest)
		{
			// Builds the status text, for example "getObject failed: not supported by the
			// workspace".
			return new Status(iRequest + " failed: not supported by the workspace");
		}

		/// <summary>
		/// The database calls of the flavour the setting DBType names (as LORDELORAccessFactory).
		/// </summary>
		private static IFavoritesPersistency getPersistency(CATSession iSession)
		{
			// The setting defaults to "Oracle". The comparison ignores case, so "db2" also selects
			// dbConnect, and any other value, including an unknown one, selects OracleConnect.
			// Each call returns a new connection object.
			System.String type = GenericConnect.getSetting(iSession, new CATSetting(iSession.getEnv(), false), "DBType", "Oracle");
			if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(type, "DB2"))
				return new dbConnect();
			return new OracleConnect();
		}

		private static System.String getString(Instance iInstance, AttributeDefList iAttributes, System.String iName)
		{
			// Null both when the attribute is absent and when its value is null; otherwise the
			// value's ToString().
			System.Object value = getValue(iInstance, iAttributes, iName);
			return (value != null) ? value.ToString() : null;
		}

		private static System.Object getValue(Instance iInstance, AttributeDefList iAttributes, System.String iName)
		{
			// Linear search by name. An attribute's position in the list is the position of its
			// value in the instance, and with duplicate names the first one wins.
			for (int i = 0; i < iAttributes.getCount(); i++)
				if (iName.Equals(iAttributes.getItem(i).getName()))
					return iInstance.getValue(i);
			return null;
		}

		private static Identifier newIdentifier(System.String iID)
		{
			Identifier id = new Identifier();
			// The id text is kept as its bytes; getID turns them back into text with createString.
			id.setIdentifier(com.ms.vjsharp.lang.StringImpl.getBytes(iID));
			return id;
		}

		/// <summary>
		/// The document the identifier names, its parameters (Nickname, Size) left out.
		/// </summary>
		private static System.String getID(Identifier iID)
		{
			// A null identifier or null bytes give null. Text that does not parse as a PortalUID
			// comes back unchanged, and a PortalUID loses its parameters such as Nickname and
			// Size.
			System.String id = (iID != null && iID.getIdentifier() != null) ? com.ms.vjsharp.lang.StringImpl.createString(iID.getIdentifier()) : null;
			PortalUID uid = (id != null) ? PortalUID.getPortalUID(id) : null;
			return (uid != null) ? uid.toStringWithoutParameters() : id;
		}

		public virtual Status getUserInformation(UserNamePassword iUserIdentity, ReplicaHolder oUserEnvironment)
		{
			return notSupported("getUserInformation");
		}

		public virtual Status sessionLogin(UserNamePassword iUserIdentity, Replica iSelectedEnvironment, SessionTokenHolder oSessionId)
		{
			System.String user = (iUserIdentity != null) ? iUserIdentity.getUserName() : null;
			// The name must be a user known to the PO of the current session; the token only wraps
			// that user name.
			if (user == null || CATSession.getCurrentSession().getPO().getUserFromLogin(user) == null)
				return new Status("sessionLogin failed: " + user + " is no user of the portal");
			oSessionId.setValue(new SessionToken(user));
			return new Status("sessionLogin OK");
		}

		public virtual Status sessionLogout(SessionToken iSessionId)
		{
			// Nothing is held per session here, so logout only reports success.
			return new Status("sessionLogout OK");
		}

		public virtual Status getPackagesDefinition(SessionToken iSessionId, PackageDefinitionArrayHolder oPackages)
		{
			return notSupported("getPackagesDefinition");
		}

		public virtual Status getClassesShortDefinition(SessionToken iSessionId, PackageIdentifier[] iPackages, ClassIdentifierArrayHolder oTypes)
		{
			return notSupported("getClassesShortDefinition");
		}

		public virtual Status getClassDefinition(SessionToken iSessionId, ClassIdentifier iClassId, ReplicaHolder oClassDefinition)
		{
			return notSupported("getClassDefinition");
		}

		public virtual Status getAttributesDefinition(SessionToken iSessionId, ClassIdentifier iType, ClassIdentifier[] iExtensions, ModeClause iModeClause, ReplicaHolder oAttributes)
		{
			return notSupported("getAttributesDefinition");
		}

		public virtual Status getAttributesDefinitions(SessionToken iSessionId, ClassAndExtensions[] iTypes, ModeClause iModeClause, ReplicaHolder oAttributes)
		{
			return notSupported("getAttributesDefinitions");
		}

		public virtual Status getAttributesDisplayDefinition(SessionToken iSessionId, ClassIdentifier iType, ClassIdentifier[] iExtensions, ModeClause iModeClause, ReplicaHolder oAttributes, LORDELORDisplayDefinitionHolder oDisplayCharacteristics)
		{
			return notSupported("getAttributesDisplayDefinition");
		}

		public virtual Status getAttributesDisplayDefinitions(SessionToken iSessionId, ClassAndExtensions[] iTypes, ModeClause iModeClause, ReplicaHolder oAttributes, LORDELORDisplayDefinitionArrayHolder oDisplayCharacteristics)
		{
			return notSupported("getAttributesDisplayDefinitions");
		}

		public virtual Status createObject(SessionToken iSessionId, Replica iData, IdentifierHolder oObjectIdentifier)
		{
			IdentifierArrayHolder ids = new IdentifierArrayHolder();
			// Delegates to createObjects with the whole replica. Only the first created id is
			// returned, and on failure the holder is left unset because createObjects fills ids
			// only at its end.
			Status status = createObjects(iSessionId, iData, ids);
			if (ids.getValue() != null && ids.getValue().Length > 0)
				oObjectIdentifier.setValue(ids.getValue()[0]);
			return status;
		}

		/// <summary>
		/// Creates the documents and bookmarks of the replica's instances, in order.
		/// </summary>
		public virtual Status createObjects(SessionToken iSessionId, Replica iData, IdentifierArrayHolder oObjectIdentifiers)
		{
			CATSession session = CATSession.getCurrentSession();
			// Ids collect in creation order: class by class, then instance by instance.
			java.util.Vector ids = new java.util.Vector();
			try
			{
				ClassDefSet classes = iData.getClasses();
				for (int c = 0; c < classes.getCount(); c++)
				{
					ClassDef classDef = classes.getItem(c);
					AttributeDefList attributes = classDef.getAttributes();
					InstanceSet instances = classDef.getInstances();
					for (int i = 0; i < instances.getCount(); i++)
					{
						// The class name decides what is built. An unknown class ends the request
						// with a failure status; objects created before it remain, and their ids
						// are not returned.
						if ("Document".Equals(classDef.getName()))
							ids.addElement(createDocument(session, instances.getItem(i), attributes));
						else if ("Bookmark".Equals(classDef.getName()))
							ids.addElement(createBookmark(session, instances.getItem(i), attributes));
						else
							return new Status("createObjects failed: no class " + classDef.getName() + " in the workspace");
					}
				}
			}
			catch (java.io.IOException e)
			{
				// IOException comes from readFile, for example when the FILEPATH file is missing.
				return new Status("createObjects failed: " + e.getMessage());
			}
			catch (CATServiceException e)
			{
				// CATServiceException comes from createDocument (code 2, no content) and
				// createBookmark (code 3, no folder).
				return new Status("createObjects failed: " + e.getMessage());
			}
			// Identifiers are handed back only when every instance was created.
			Identifier[] result = new Identifier[ids.size()];
			for (int i = 0; i < result.Length; i++)
				result[i] = newIdentifier((System.String) ids.elementAt(i));
			oObjectIdentifiers.setValue(result);
			return new Status("createObjects OK");
		}

		private System.String createDocument(CATSession iSession, Instance iInstance, AttributeDefList iAttributes)
		{
			System.String name = getString(iInstance, iAttributes, "DNAME");
			System.String owner = getString(iInstance, iAttributes, "DOWNER");
			System.String mime = getString(iInstance, iAttributes, "DMIMETYPE");
			// DBLOB must hold an sbyte[] value; a value of another type fails the cast.
			sbyte[] data = (sbyte[]) getValue(iInstance, iAttributes, "DBLOB");
			System.String file = getString(iInstance, iAttributes, "FILEPATH");
			// DBLOB takes precedence, and FILEPATH is read only when there is no blob.
			if (data == null && file != null)
				data = readFile(file);
			if (data == null)
				throw new CATServiceException(2, "no content for the document " + name);
			// A missing or empty mime type gives the extension "bin", so a document with mime
			// "pdf" gets UID/Persistency/default/<guid>.pdf.
			PortalUID uid = PortalUID.getPortalUID(PERSISTENCY_ADAPTER, "default", com.quavanex.enovcollaborativeworkspace.enovcwsutils.GUIDGenerator.generate(), (mime != null && mime.Length > 0) ? mime : "bin");
			// The stored Document_ID has no parameters. Nickname and Size are added only after the
			// row is written, so the stored ID matches what getID yields for the returned
			// identifier.
			System.String id = uid.ToString();
			java.util.Hashtable document = new java.util.Hashtable();
			document.put("RichAtt:Document_ID", id);
			// The name falls back to the id, and the creator falls back to the session's user id
			// as text.
			document.put("RichAtt:Document_Name", (name != null) ? name : id);
			document.put("RichAtt:Document_CreatorID", (owner != null) ? owner : "" + iSession.getUserID());
			document.put("RichAtt:Document_CreateDate", new java.util.Date());
			document.put("RichAtt:Document_Check", "NOCHECK-OUT");
			if (mime != null)
				document.put("RichAtt:Document_MimeType", mime);
			// The byte count is stored as text; a 1200-byte file gives "1200".
			document.put("RichAtt:Document_Size", "" + data.Length);
			document.put("RichAtt:Document_Blob", data);
			// Writes one row to the DOCUMENT table through the flavour chosen by DBType.
			getPersistency(iSession).genericAdd("DOCUMENT", document);
			if (_trace.isActivated())
				_trace.println("WorkspaceGenericServices.createDocument " + id + " (" + data.Length + " bytes)");
			// The returned identifier carries the parameters, for example
			// ...pdf?Nickname=report&Size=1200.
			uid.addParameter("Nickname", (name != null) ? name : id);
			uid.addParameter("Size", "" + data.Length);
			return uid.ToString();
		}

		private static sbyte[] readFile(System.String iPath)
		{
			// A missing file throws FileNotFoundException, which is an IOException and becomes a
			// createObjects failure.
			java.io.FileInputStream input = new java.io.FileInputStream(new java.io.File(iPath));
			try
			{
				java.io.ByteArrayOutputStream bytes = new java.io.ByteArrayOutputStream();
				sbyte[] buffer = new sbyte[4096];
				int n;
				// Copies in 4096-byte chunks until read returns -1 at the end of the stream. An
				// empty file yields a zero-length array rather than null, so a zero-byte document
				// is still created.
				while ((n = input.read(buffer)) > 0)
					bytes.write(buffer, 0, n);
				return bytes.toByteArray();
			}
			finally
			{
				// Closes the stream even when a read throws.
				input.close();
			}
		}

		private System.String createBookmark(CATSession iSession, Instance iInstance, AttributeDefList iAttributes)
		{
			LORDELORAccess access = LORDELORAccessFactory.getAccess(iSession);
			System.String owner = getString(iInstance, iAttributes, "DOWNER");
			// Without DOWNER, the session's user id as text is the owner.
			if (owner == null)
				owner = "" + iSession.getUserID();
			System.String folder = null;
			PortalUID current = iSession.getProperty("SetAsCurrentNode") as PortalUID;
			// The session's "SetAsCurrentNode" is used only when it is a PortalUID whose ID starts
			// with "Workspace" (ordinal comparison). When it qualifies, it wins over FOLDERTYPE.
			if (current != null && current.getID().StartsWith("Workspace", StringComparison.Ordinal))
				folder = current.toStringWithoutParameters();
			System.String folderType = getString(iInstance, iAttributes, "FOLDERTYPE");
			// Otherwise the owner's folder of the FOLDERTYPE category is looked up.
			if (folder == null && folderType != null)
				folder = access.getWIDFromTypeWorkspace(folderType, owner);
			if (folder == null)
				throw new CATServiceException(3, "no folder for the bookmark");
			System.String type = getString(iInstance, iAttributes, "DTYPE");
			// The bookmark's id has the form Workspace/default/Bookmark#Document_ID#<guid>, with
			// DTYPE as its extension, or "Bookmark" when DTYPE is absent.
			System.String id = PortalUID.getPortalUID("Workspace", "default", "Bookmark#Document_ID#" + com.quavanex.enovcollaborativeworkspace.enovcwsutils.GUIDGenerator.generate(), (type != null) ? type : "Bookmark").ToString();
			// Attributes missing from the instance are passed as null. DPATH is the bookmarked
			// target and folder is where the bookmark is placed.
			access.CreateDoc(id, getString(iInstance, iAttributes, "DNAME"), getString(iInstance, iAttributes, "DPATH"), folder, owner, getString(iInstance, iAttributes, "DCHECK"), getString(iInstance, iAttributes, "DMIMETYPE"));
			return id;
		}

		public virtual Status deleteObject(SessionToken iSessionId, Identifier iObjectIdentifier)
		{
			return deleteObjects(iSessionId, new Identifier[] { iObjectIdentifier });
		}

		/// <summary>
		/// Removes the documents: those no workspace holds any more go with their content.
		/// </summary>
		public virtual Status deleteObjects(SessionToken iSessionId, Identifier[] iObjectIdentifiers)
		{
			// Identifiers are handled in order, and an empty array reports OK. The first unknown
			// id (null, or with no record from getAllFromDocument) ends the request with a
			// failure, and documents deleted before it stay deleted.
			LORDELORAccess access = LORDELORAccessFactory.getAccess(CATSession.getCurrentSession());
			for (int i = 0; i < iObjectIdentifiers.Length; i++)
			{
				System.String id = getID(iObjectIdentifiers[i]);
				if (id == null || access.getAllFromDocument(id).size() == 0)
					return new Status("deleteObjects failed: no document " + id);
				access.deleteDocument(id, "");
			}
			return new Status("deleteObjects OK");
		}

		public virtual Status updateObjects(SessionToken iSessionId, Replica iData)
		{
			return notSupported("updateObjects");
		}

		public virtual Status getObject(SessionToken iSessionId, Identifier iObjectIdentifier, SelectClause iSelectClause, ReplicaHolder oResults)
		{
			return notSupported("getObject");
		}

		public virtual Status getObjects(SessionToken iSessionId, Identifier[] iIdentifiers, SelectClause iSelectClause, ReplicaHolder oResults)
		{
			return notSupported("getObjects");
		}

		public virtual Status queryObjectsCount(SessionToken iSessionId, SelectExpression iSelectExpression, IntHolder oResultsCount)
		{
			return notSupported("queryObjectsCount");
		}

		/// <summary>
		/// The documents whose metadata match the criteria (see the class), from StartRange to
		/// EndRange (-1: all).
		/// </summary>
		public virtual Status queryObjects(SessionToken iSessionId, SelectExpression iSelectExpression, int StartRange, int EndRange, ReplicaHolder oResults)
		{
			CATSession session = CATSession.getCurrentSession();
			// The select expression's text is read as a LORDELORCriteria, and a criteria of null
			// is reported as a failure.
			LORDELORCriteria criteria = LORDELORCriteria.readCriteria(new java.io.StringReader(iSelectExpression.getValue()));
			if (criteria == null)
				return new Status("queryObjects failed: no criteria");
			java.util.Vector metas = new java.util.Vector();
			System.String mime = null;
			// SearchType defaults to 1. Repeated Document_Mimetype or SearchType conditions keep
			// the last value, Document_Meta conditions accumulate, and other attribute names are
			// ignored.
			int searchType = 1;
			for (int i = 0; i < criteria.getNumConditions(); i++)
			{
				LORDELORCriteriaCondition condition = criteria.getConditionAt(i);
				if ("Document_Meta".Equals(condition.getAttributeName()))
					metas.addElement(condition.getOperand());
				else if ("Document_Mimetype".Equals(condition.getAttributeName()))
					mime = condition.getOperand();
				else if ("SearchType".Equals(condition.getAttributeName()))
					searchType = java.lang.Integer.parseInt(condition.getOperand());
			}
			IFavoritesPersistency db = getPersistency(session);
			LORDELORAccess access = LORDELORAccessFactory.getAccess(session);
			// Each document found, with the number of the metadata searched that it has.
			java.util.Hashtable found = new java.util.Hashtable();
			// Documents in first-seen order, so results follow the order of the metadata rows
			// rather than the Hashtable.
			java.util.Vector order = new java.util.Vector();
			for (int m = 0; m < metas.size(); m++)
			{
				// One DOCMETA query per searched metadata value, returning the Document_IDs that
				// carry it. With no Document_Meta condition nothing is found, and the result is
				// empty whatever the mime type.
				ENOVContainer rows = db.genericGet("DOCMETA", new ENOVCondition[] { new ENOVCondition("RichAtt:Document_Meta", "=", metas.elementAt(m)) }, new System.String[] { "RichAtt:Document_ID" });
				// Counts a document at most once per metadata value, so a count never exceeds
				// metas.size(). For a search on A and B, a document with rows A, A and B counts 2.
				java.util.Hashtable once = new java.util.Hashtable();
				for (int r = 0; r < rows.size(); r++)
				{
					System.String did = (System.String) ((ENOVMap) rows.elementAt(r)).get("RichAtt:Document_ID");
					if (did == null || once.containsKey(did))
						continue;
					once.put(did, did);
					java.lang.Integer count = (java.lang.Integer) found.get(did);
					if (count == null)
						order.addElement(did);
					found.put(did, new java.lang.Integer((count != null) ? count.intValue() + 1 : 1));
				}
			}
			Replica replica = new Replica("Document");
			ClassDef classDef = replica.createClassDef("Document");
			AttributeDef uidAttr = new AttributeDef("UID", AttributeType.String);
			AttributeDef pathAttr = new AttributeDef("DOCPath", AttributeType.String);
			AttributeDef nameAttr = new AttributeDef("DOCName", AttributeType.String);
			classDef.getAttributes().add(uidAttr);
			classDef.getAttributes().add(pathAttr);
			classDef.getAttributes().add(nameAttr);
			int index = 0;
			for (int d = 0; d < order.size(); d++)
			{
				System.String did = (System.String) order.elementAt(d);
				int count = ((java.lang.Integer) found.get(did)).intValue();
				// SearchType 0 keeps any document found; every other value needs all of the
				// searched metadata. Searching A and B, a document with only A (count 1) is
				// dropped unless SearchType is 0.
				if (searchType != 0 && count < metas.size())
					continue;
				// SearchType 2 also requires the document's total number of DOCMETA rows to equal
				// the number searched, so a document with A, B and C fails a search on A and B (3
				// ≠ 2).
				if (searchType == 2 && db.genericGet("DOCMETA", new ENOVCondition[] { new ENOVCondition("RichAtt:Document_ID", "=", did) }, new System.String[] { "RichAtt:Document_Meta" }).size() != metas.size())
					continue;
				// ENOVContainer answers null when there is no record, and such documents are
				// skipped. The mime filter is an exact, case-sensitive comparison.
				ENOVMap document = (ENOVMap) access.getAllFromDocument(did).elementAt(0);
				if (document == null || (mime != null && !mime.Equals(access.getArgs(document, "Document_MimeType"))))
					continue;
				System.String folder = access.getWSFatherIDWithDID(did);
				// The read right is checked on the document's father workspace, and documents
				// without a father workspace are skipped.
				if (folder == null || !ENOVACLUtils.canUserReadWorkspace(session, access.getAllFromWorkspace(folder)))
					continue;
				// The index counts, from zero, the documents that passed every filter. With
				// StartRange 2 and EndRange 3, positions 0 and 1 fail the first test, 2 and 3 are
				// kept, and position 4 fails because index becomes 5 > 4. An EndRange of -1 sets
				// no upper bound.
				if (index++ < StartRange || (EndRange >= 0 && index > EndRange + 1))
					continue;
				Instance instance = classDef.createInstance();
				instance.setValue(uidAttr, did);
				instance.setValue(pathAttr, access.getArgs(document, "Document_Path"));
				instance.setValue(nameAttr, access.getArgs(document, "Document_Name"));
			}
			// An empty replica with an OK status means nothing matched.
			oResults.setValue(replica);
			return new Status("queryObjects OK");
		}

		public virtual Status expandObjectCount(SessionToken iSessionId, Identifier iStartObjectIdentifier, System.String iRelationName, DirEnum iDirection, SelectExpression iSelectExpression, int iNumberOfLevels, IntHolder oNumberOfEntities)
		{
			return notSupported("expandObjectCount");
		}

		public virtual Status expandObject(SessionToken iSessionId, Identifier iStartObjectIdentifier, System.String iRelationName, DirEnum iDirection, SelectExpression iSelectExpression, int iNumberOfLevels, ReplicaHolder oResults)
		{
			return notSupported("expandObject");
		}

		public virtual Status expandObjectsCount(SessionToken iSessionId, Identifier[] iStartObjectIdentifiers, System.String iRelationName, DirEnum iDirection, SelectExpression iSelectExpression, int iNumberOfLevels, IntHolder oNumberOfEntities)
		{
			return notSupported("expandObjectsCount");
		}

		public virtual Status expandObjects(SessionToken iSessionId, Identifier[] iStartObjectIdentifiers, System.String iRelationName, DirEnum iDirection, int iNumberOfLevels, SelectExpression iSelectExpression, ReplicaHolder oResults)
		{
			return notSupported("expandObjects");
		}

		/// <summary>
		/// The document's name, mime type and content (DNAME, DMIMETYPE, DBLOB).
		/// </summary>
		public virtual Status getDocumentStream(SessionToken iSessionId, Identifier iObjectIdentifier, ReplicaHolder oStreamedDocument)
		{
			CATSession session = CATSession.getCurrentSession();
			System.String id = getID(iObjectIdentifier);
			// The parameters are stripped from the id before the lookup. Only the first matching
			// row is used, and elementAt(0) gives null when there is none.
			ENOVMap document = (id != null) ? (ENOVMap) getPersistency(session).genericGet("DOCUMENT", new ENOVCondition[] { new ENOVCondition("RichAtt:Document_ID", "=", id) }, new System.String[] { "RichAtt:Document_Name", "RichAtt:Document_MimeType", "RichAtt:Document_Blob" }).elementAt(0) : null;
			if (document == null)
				return new Status("getDocumentStream failed: no document " + id);
			// The content is read as Base64 text and decoded into the bytes of DBLOB.
			System.String blob = (System.String) document.get("RichAtt:Document_Blob");
			if (blob == null)
				return new Status("getDocumentStream failed: the document " + id + " has no content");
			Replica replica = new Replica("Document");
			ClassDef classDef = replica.createClassDef("Document");
			AttributeDef nameAttr = new AttributeDef("DNAME", AttributeType.String);
			AttributeDef mimeAttr = new AttributeDef("DMIMETYPE", AttributeType.String);
			AttributeDef blobAttr = new AttributeDef("DBLOB", AttributeType.Binary);
			classDef.getAttributes().add(nameAttr);
			classDef.getAttributes().add(mimeAttr);
			classDef.getAttributes().add(blobAttr);
			Instance instance = classDef.createInstance();
			instance.setValue(nameAttr, document.get("RichAtt:Document_Name"));
			instance.setValue(mimeAttr, document.get("RichAtt:Document_MimeType"));
			instance.setValue(blobAttr, CATBase64Utils.decode(blob));
			oStreamedDocument.setValue(replica);
			return new Status("getDocumentStream OK");
		}

		public virtual Status getDocumentStream1(SessionToken iSessionId, Identifier iObjectIdentifier, MimeInfoHolder oMime, ReplicaHolder oStreamedDocument)
		{
			return notSupported("getDocumentStream1");
		}

		public virtual Status getDocumentURL(SessionToken iSessionId, Identifier iObjectIdentifier, StringHolder oDocumentURL)
		{
			return notSupported("getDocumentURL");
		}

		public virtual object MemberwiseClone()
		{
			// ObjectImpl.clone runs before the shallow copy made by the base method.
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		public override System.String ToString()
		{
			// Java-style text of the object, as ObjectImpl.jloToString builds it.
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
