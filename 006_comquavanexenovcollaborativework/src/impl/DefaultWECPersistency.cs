/*
 * Stores, loads, removes and bookmarks documents for a session. Declaring a document goes through
 * BookmarkService, while the other three operations go through the session's PersistencyService.
 * Each method catches its service's checked exception and rethrows it as a WECException with a
 * code of its own (30, 20, 40 and 10), so callers handle only one exception type. When the session
 * yields no persistency service, loadDoc and uploadDoc return null and removeDoc does nothing,
 * without raising an error.
 */
using System;

namespace com.quavanex.enovcollaborativeworkspace.enovcwswec.wec.impl
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/PPRNBregistry/wec/interfaces/WECPersistencyIF;")]
	public class DefaultWECPersistency : com.quavanex.PPRNBregistry.wec.interfaces.WECPersistencyIF
	{
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/PPRNBregistry/wec/WECException;")]
		public virtual void  declareDoc(com.quavanex.catjsystem.CATSession iSession, System.String iName, com.quavanex.PPRNBbase.uid.PortalUID iUID, System.String[] iMeta)
		{
			try
			{
				// A BookmarkException from bookmarking is rethrown as WECException code 30, with
				// the original kept as the cause.
				com.quavanex.enovcollaborativeworkspace.services.BookmarkService.bookmarkElement(iSession, iName, iUID, iMeta);
			}
			catch (com.quavanex.enovcollaborativeworkspace.exception.BookmarkException bookmarkEx)
			{
				throw new com.quavanex.PPRNBregistry.wec.WECException(30, bookmarkEx);
			}
		}
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/PPRNBregistry/wec/WECException;")]
		public virtual sbyte[] loadDoc(com.quavanex.catjsystem.CATSession iSession, com.quavanex.PPRNBbase.uid.PortalUID iUID)
		{
			// docDescr stays null when iUID is null or no service is found, and the method then
			// returns null.
			com.quavanex.pprnbpersistency.DocumentDescription docDescr = null;
			
			com.quavanex.pprnbpersistency.PersistencyService aPersistencyService;
			try
			{
				aPersistencyService = com.quavanex.pprnbpersistency.PersistencyService.getPersistencyService(iSession);
				if (iUID != null && aPersistencyService != null)
					docDescr = aPersistencyService.loadDocument(iSession, iUID);
			}
			catch (com.quavanex.pprnbpersistency.exception.PersistencyException n_p)
			{
				throw new com.quavanex.PPRNBregistry.wec.WECException(20, n_p);
			}
			
			sbyte[] docData = null;
			// A document description holds its content in one of two ways: stream mode reads bytes
			// through its streamer, and otherwise the stored array is returned as is.
			if (docDescr != null)
				if (docDescr.isStreamMode())
				{
					com.quavanex.pprnbpersistency.interfaces.DocumentStreamerIF dStreamer = docDescr.getDocumentStreamer();
					try
					{
						// The stream is opened before its size is asked for, and closed only after
						// the read.
						dStreamer.openStream(iSession);
						
						int size = dStreamer.getSize();
						
						// A size of zero yields an empty array, while a negative size throws
						// NegativeArraySizeException, which this catch does not wrap.
						if (size >= 0)
						{
						}
						else
							throw new java.lang.NegativeArraySizeException();
						docData = new sbyte[size];
						dStreamer.read(docData, 0, size);
						dStreamer.closeStream(iSession);
					}
					catch (com.quavanex.pprnbpersistency.exception.PersistencyException n_p)
					{
						// Streaming failures share code 20 with load failures, so callers cannot
						// tell the two apart by code.
						throw new com.quavanex.PPRNBregistry.wec.WECException(20, n_p);
					}
				}
				else
					docData = docDescr.getData();
			return docData;
		}
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/PPRNBregistry/wec/WECException;")]
		public virtual void  removeDoc(com.quavanex.catjsystem.CATSession iSession, com.quavanex.PPRNBbase.uid.PortalUID iUID)
		{
			com.quavanex.pprnbpersistency.PersistencyService aPersistencyService = null;
			try
			{
				// Unlike loadDoc, iUID is not checked for null here and is passed to
				// removeDocument as given.
				aPersistencyService = com.quavanex.pprnbpersistency.PersistencyService.getPersistencyService(iSession);
				if (aPersistencyService != null)
					aPersistencyService.removeDocument(iSession, iUID);
			}
			catch (com.quavanex.pprnbpersistency.exception.PersistencyException n_p)
			{
				throw new com.quavanex.PPRNBregistry.wec.WECException(40, n_p);
			}
		}
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/PPRNBregistry/wec/WECException;")]
		public virtual com.quavanex.PPRNBbase.uid.PortalUID uploadDoc(com.quavanex.catjsystem.CATSession iSession, System.String iName, System.String iType, sbyte[] iData)
		{
			// The description is built and filled before the service lookup, so it is created even
			// when no service is found.
			com.quavanex.pprnbpersistency.DocumentDescription docDescr = new com.quavanex.pprnbpersistency.DocumentDescription(iName, iType);
			docDescr.setData(iData);
			
			com.quavanex.pprnbpersistency.PersistencyService aPersistencyService = null;
			
			com.quavanex.PPRNBbase.uid.PortalUID retouid = null;
			
			try
			{
				aPersistencyService = com.quavanex.pprnbpersistency.PersistencyService.getPersistencyService(iSession);
				if (aPersistencyService != null)
					retouid = aPersistencyService.uploadDocument(iSession, iName, docDescr);
			}
			catch (com.quavanex.pprnbpersistency.exception.PersistencyException n_p)
			{
				throw new com.quavanex.PPRNBregistry.wec.WECException(10, n_p);
			}
			
			// retouid is null when no service is found; otherwise it is whatever uploadDocument
			// returned.
			return retouid;
		}
	}
}
