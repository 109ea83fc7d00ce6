/*
 * Keeps one PersistencyService per session, as a session property, naming the web service
 * registered for the "Persistency" adapter. Each call looks that service up again in
 * CATServiceManager and passes the adapter's session token. uploadDocument builds a one-instance
 * "Document" replica and creates it remotely. loadDocument only wraps the UID in a Streamer, which
 * fetches the DBLOB content when its stream is opened. removeDocument deletes by identifier. Any
 * service error or failed status becomes a PersistencyException.
 */
using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyreplica;
using com.quavanex.catjwsinfra;
using com.quavanex.catjwsinfra.catjwsitype;
using com.quavanex.pprgenericws;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.services.register;
using com.quavanex.pprnbpersistency.exception;
using com.quavanex.pprnbpersistency.interfaces;

namespace com.quavanex.pprnbpersistency
{
	/// <summary>
	/// Stores documents of the widgets (a WEC's XML, its results...) through the web service
	/// registered for the adapter "Persistency" (Persistency.WebService in the registry): a
	/// document uploaded is a "Document" object (DNAME, DMIMETYPE, DOWNER, DBLOB) of that service,
	/// known by the identifier the service gives; loaded, its content is streamed from the service
	/// (getDocumentStream); removed, the service deletes it. One service a session.
	/// </summary>
	public class PersistencyService
	{
		public const System.String ADAPTER = "Persistency";
		private const System.String PROPERTY = "PersistencyService";

		private System.String _serviceName;

		private PersistencyService(System.String iServiceName)
		{
			_serviceName = iServiceName;
		}

		/// <summary>
		/// The session's service; null when no web service is registered for the adapter.
		/// </summary>
		public static PersistencyService getPersistencyService(CATSession iSession)
		{
			// Locking on the session keeps two threads from each creating and storing a service
			// for it.
			lock (iSession)
			{
				PersistencyService service = (PersistencyService) iSession.getProperty(PROPERTY);
				if (service == null)
				{
					System.String name = WSRegisterManager.getRegisterManager(iSession).getWebServiceForAdapter(iSession, ADAPTER);
					// Nothing is stored when no web service is registered, so a later call asks
					// the registry again.
					if (name == null)
						return null;
					service = new PersistencyService(name);
					iSession.setProperty(PROPERTY, service);
				}
				return service;
			}
		}

		/// <summary>
		/// The service is looked up on every call rather than kept, so only its name is held.
		/// </summary>
		private IPPRGenericServices2 getService()
		{
			try
			{
				return (IPPRGenericServices2) CATServiceManager.getInstance().findService(_serviceName);
			}
			catch (CATServiceException e)
			{
				throw new PersistencyException("No persistency service " + _serviceName, e);
			}
		}

		private static SessionToken getToken(CATSession iSession)
		{
			return WSRegisterManager.getRegisterManager(iSession).getSessionToken(ADAPTER);
		}

		/// <summary>
		/// A call counts as failed when it gives no status or its status text contains "failed" in
		/// any case; "Upload FAILED" and "failed: quota" both fail.
		/// </summary>
		private static bool failed(Status iStatus)
		{
			return iStatus == null || com.ms.vjsharp.lang.StringImpl.indexOf(com.ms.vjsharp.lang.StringImpl.toLowerCase(iStatus.getStatus()), "failed") != -1;
		}

		/// <summary>
		/// The identifier sent to the service is the bytes of the UID's text without its
		/// parameters.
		/// </summary>
		private static Identifier toIdentifier(PortalUID iUID)
		{
			Identifier id = new Identifier();
			id.setIdentifier(com.ms.vjsharp.lang.StringImpl.getBytes(iUID.toStringWithoutParameters()));
			return id;
		}

		/// <summary>
		/// Stores the document's content under the name; answers its identifier (without the
		/// parameters the service gives it, so that it may stand inside another identifier).
		/// </summary>
		[JavaThrownExceptions("1;com/quavanex/pprnbpersistency/exception/PersistencyException;")]
		public virtual PortalUID uploadDocument(CATSession iSession, System.String iName, DocumentDescription iDocument)
		{
			// In stream mode with no bytes held, the whole content is read into memory first.
			sbyte[] data = iDocument.getData();
			if (data == null && iDocument.isStreamMode())
				data = read(iSession, iDocument.getDocumentStreamer());
			Replica replica = new Replica("Document");
			ClassDef classDef = replica.createClassDef("Document");
			AttributeDef nameAttr = new AttributeDef("DNAME", AttributeType.String);
			AttributeDef mimeAttr = new AttributeDef("DMIMETYPE", AttributeType.String);
			AttributeDef ownerAttr = new AttributeDef("DOWNER", AttributeType.String);
			AttributeDef blobAttr = new AttributeDef("DBLOB", AttributeType.Binary);
			classDef.getAttributes().add(nameAttr);
			classDef.getAttributes().add(mimeAttr);
			classDef.getAttributes().add(ownerAttr);
			classDef.getAttributes().add(blobAttr);
			Instance instance = classDef.createInstance();
			instance.setValue(nameAttr, iName);
			instance.setValue(mimeAttr, iDocument.getType());
			// The owner is the session's user ID written as text.
			instance.setValue(ownerAttr, "" + iSession.getUserID());
			// A document with no content is stored with an empty blob rather than none.
			instance.setValue(blobAttr, (data != null) ? data : new sbyte[0]);
			IdentifierArrayHolder ids = new IdentifierArrayHolder();
			Status status;
			try
			{
				status = getService().createObjects(getToken(iSession), replica, ids);
			}
			catch (CATServiceException e)
			{
				throw new PersistencyException("Cannot store " + iName, e);
			}
			// A success still needs at least one identifier back; only the first is used.
			if (failed(status) || ids.getValue() == null || ids.getValue().Length == 0)
				throw new PersistencyException("Cannot store " + iName + ": " + ((status != null) ? status.getStatus() : "no status"));
			PortalUID uid = PortalUID.getPortalUID(com.ms.vjsharp.lang.StringImpl.createString(ids.getValue()[0].getIdentifier()));
			// The identifier's parameters are dropped here; null when the returned text does not
			// parse as a PortalUID.
			return (uid != null) ? PortalUID.getPortalUID(uid.toStringWithoutParameters()) : null;
		}

		/// <summary>
		/// The document, its content streamed from the service when the stream is opened.
		/// </summary>
		[JavaThrownExceptions("1;com/quavanex/pprnbpersistency/exception/PersistencyException;")]
		public virtual DocumentDescription loadDocument(CATSession iSession, PortalUID iUID)
		{
			// Nothing is asked of the service here: the name is the UID's Nickname parameter and
			// the type is its type.
			DocumentDescription document = new DocumentDescription(iUID.getParameter("Nickname"), iUID.getType());
			document.setDocumentStreamer(new Streamer(this, iUID));
			return document;
		}

		[JavaThrownExceptions("1;com/quavanex/pprnbpersistency/exception/PersistencyException;")]
		public virtual void removeDocument(CATSession iSession, PortalUID iUID)
		{
			Status status;
			try
			{
				status = getService().deleteObject(getToken(iSession), toIdentifier(iUID));
			}
			catch (CATServiceException e)
			{
				throw new PersistencyException("Cannot remove " + iUID, e);
			}
			if (failed(status))
				throw new PersistencyException("Cannot remove " + iUID + ": " + ((status != null) ? status.getStatus() : "no status"));
		}

		/// <summary>
		/// Allocates getSize bytes and reads until they are filled or read gives 0 or -1. The
		/// stream is closed in finally once it is open, even when reading throws.
		/// </summary>
		private static sbyte[] read(CATSession iSession, DocumentStreamerIF iStreamer)
		{
			iStreamer.openStream(iSession);
			try
			{
				sbyte[] data = new sbyte[iStreamer.getSize()];
				int done = 0, n;
				// If the content ends early, the remaining bytes of data stay 0.
				while (done < data.Length && (n = iStreamer.read(data, done, data.Length - done)) > 0)
					done += n;
				return data;
			}
			finally
			{
				iStreamer.closeStream(iSession);
			}
		}

		/// <summary>
		/// Reads a document of the service: its content is fetched when the stream opens.
		/// </summary>
		private class Streamer : DocumentStreamerIF
		{
			private PersistencyService _service;
			private PortalUID _uid;
			private sbyte[] _data;
			private int _position;

			public Streamer(PersistencyService iService, PortalUID iUID)
			{
				_service = iService;
				_uid = iUID;
			}

			/// <summary>
			/// Fetches the document's replica and keeps the DBLOB value of the first "Document"
			/// instance; the position restarts at 0, so opening again reads from the start.
			/// </summary>
			public virtual void openStream(CATSession iSession)
			{
				ReplicaHolder holder = new ReplicaHolder();
				Status status;
				try
				{
					status = _service.getService().getDocumentStream(getToken(iSession), toIdentifier(_uid), holder);
				}
				catch (CATServiceException e)
				{
					throw new PersistencyException("Cannot read " + _uid, e);
				}
				if (failed(status) || holder.getValue() == null)
					throw new PersistencyException("Cannot read " + _uid + ": " + ((status != null) ? status.getStatus() : "no status"));
				ClassDef classDef = holder.getValue().getClasses().getItem("Document");
				AttributeDefList attributes = classDef.getAttributes();
				// Scans the attributes by name because the blob's index in the returned class is
				// not fixed.
				for (int i = 0; i < attributes.getCount(); i++)
					if ("DBLOB".Equals(attributes.getItem(i).getName()))
						_data = (sbyte[]) classDef.getInstances().getItem(0).getValue(i);
				if (_data == null)
					throw new PersistencyException("No content in " + _uid);
				_position = 0;
			}

			public virtual int getSize()
			{
				return (_data != null) ? _data.Length : 0;
			}

			/// <summary>
			/// Copies at most what remains. With 10 bytes left and iLength 4096 it gives 10, then
			/// -1 on the next call.
			/// </summary>
			public virtual int read(sbyte[] iBuffer, int iOffset, int iLength)
			{
				if (_data == null || _position >= _data.Length)
					return -1;
				int n = System.Math.Min(iLength, _data.Length - _position);
				System.Array.Copy(_data, _position, iBuffer, iOffset, n);
				_position += n;
				return n;
			}

			/// <summary>
			/// Dropping the content makes getSize give 0 and read give -1 until the stream is
			/// opened again.
			/// </summary>
			public virtual void closeStream(CATSession iSession)
			{
				_data = null;
			}
		}

		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
