/*
 * Opens an adapter's documents through the adapter's web service. getDocumentURL takes the session
 * token registered for the adapter, asks the service for the URL of the document's identifier, and
 * turns every failure into a CATPPRAccessError. getDocumentStream reads that URL into memory.
 */
using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyhttp;
using com.quavanex.catjwsinfra;
using com.quavanex.catjwsinfra.catjwsitype;
using com.quavanex.pprgenericws;
using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNBbase.interfaces.implementation;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.services.register;

namespace com.quavanex.PPRNPEWSImpl.documentmodel
{
	/// <summary>
	/// Opens the documents of an adapter through its web service: their URL is the one the service
	/// gives (getDocumentURL) for the session's token, their bytes are read from it.
	/// </summary>
	public class PPRWSDocumentFileOpenModel : LORDELORDocumentFileOpen
	{
		private const System.String COMPONENT = "PPRNPEWSImpl";

		public override System.String getDocumentURL(CATSession iSession, PortalUID iUid)
		{
			WSRegisterManager manager = WSRegisterManager.getRegisterManager(iSession);
			SessionToken token = manager.getSessionToken(getAdapter());
			// A missing token means the adapter has no session here, so the method fails before
			// looking for the service.
			if (token == null)
				throw new CATPPRAccessError(new java.lang.Exception("The adapter " + getAdapter() + " is not started"), COMPONENT, "document_error");
			Identifier identifier = new Identifier();
			// The identifier sent is the UID's full string form, parameters included.
			identifier.setIdentifier(com.ms.vjsharp.lang.StringImpl.getBytes(iUid.ToString()));
			StringHolder url = new StringHolder();
			Status status;
			try
			{
				IPPRGenericServices2 service = (IPPRGenericServices2) CATServiceManager.getInstance().findService(manager.getWebServiceForAdapter(getAdapter()));
				status = service.getDocumentURL(token, identifier, url);
			}
			catch (CATServiceException e)
			{
				throw new CATPPRAccessError(e, COMPONENT, "document_error");
			}
			// A missing URL is an error even when the call returned normally; the status text, or
			// "no status" when there is none, becomes the message.
			if (url.getValue() == null)
				throw new CATPPRAccessError(new java.lang.Exception((status != null) ? status.getStatus() : "no status"), COMPONENT, "document_error");
			if (_trace.isTracing(1))
				_trace.traceText("PPRWSDocumentFileOpenModel.getDocumentURL(" + iUid + ")=" + url.getValue());
			return url.getValue();
		}

		public override sbyte[] getDocumentStream(CATSession iSession, PortalUID iUid, System.String iFormat)
		{
			// Any CATPPRAccessError from getDocumentURL passes through unchanged.
			java.io.InputStream input = new HttpConnection().getURLInputStream(getDocumentURL(iSession, iUid));
			java.io.ByteArrayOutputStream bytes = new java.io.ByteArrayOutputStream();
			try
			{
				sbyte[] buffer = new sbyte[0x4000];
				// Copies in chunks of up to 16384 bytes and stops at the first read returning 0 or
				// -1.
				for (int n; (n = input.read(buffer)) > 0; )
					bytes.write(buffer, 0, n);
				input.close();
			}
			catch (java.io.IOException e)
			{
				throw new CATPPRAccessError(e, COMPONENT, "document_error");
			}
			return bytes.toByteArray();
		}
	}
}
