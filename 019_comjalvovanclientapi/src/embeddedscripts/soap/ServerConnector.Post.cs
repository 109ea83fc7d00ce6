/*
 * Sends one SOAP call over HTTP POST and returns its parsed reply. postSOAPRequest sets the
 * headers and has serialize write the request body, then reads the status. deserialize buffers the
 * reply text into _responseContent, which postSOAPRequest hands to a new SOAPResponse to
 * unmarshal. An error status with no fault in the text ends as an HTTP error, and a fault ends as
 * a SOAPException carrying it.
 */
using System;
using com.quavanex.catjsystem.catjsymonitor;

namespace com.jalvovan.client.api.embeddedscripts.soap
{
	/// <summary>
	/// Posts the request to the server over HTTP and reads its answer. A SOAP fault, which the
	/// server sends with an error status, comes back as a SOAPException carrying the fault.
	/// </summary>
	public partial class ServerConnector
	{
		static ServerConnector()
		{
			_trace = CATJSYMonitorFactory.getMonitor("LORDELORStsmartletsLight");
		}

		public virtual SOAPResponse postSOAPRequest(System.String serverObjectName, java.net.URL serverURL, System.String methodName)
		{
			java.net.HttpURLConnection connection = (java.net.HttpURLConnection) serverURL.openConnection();
			connection.setRequestMethod(SOAPConstants.HTTP_POST);
			connection.setRequestProperty(SOAPConstants.HEADER_CONTENT_TYPE, SOAPConstants.HEADERVAL_CONTENT_TYPE + "; charset=utf-8");
			// The action value is quoted object#method: object Calc and method add give
			// "Calc#add", quotes included.
			connection.setRequestProperty(SOAPConstants.SOAP_ACTION, "\"" + serverObjectName + "#" + methodName + "\"");
			connection.setDoInput(true);
			connection.setDoOutput(true);
			serialize(connection.getOutputStream());

			int status = connection.getResponseCode();
			// With an error status the body comes on the error stream, which can be null when the
			// server sent none.
			java.io.InputStream stream = (status == SOAPConstants.HEADERVAL_STATUS_CODE_OK) ? connection.getInputStream() : connection.getErrorStream();
			if (stream != null)
			{
				deserialize(stream);
			}
			// A fault arrives with an error status, so the body is still parsed when it holds the
			// fault tag; only an error status without one becomes an HTTP error.
			if (status != SOAPConstants.HEADERVAL_STATUS_CODE_OK && (_responseContent == null || _responseContent.IndexOf(SOAPConstants.SOAP_FAULT, StringComparison.Ordinal) < 0))
			{
				throw new SOAPException("HTTP error " + status + ": " + connection.getResponseMessage());
			}

			SOAPResponse response = new SOAPResponse(methodName, _responseContent);
			response.unmarshall();
			if (response.isFault())
			{
				throw new SOAPException(response.getFault(), response.getFault().getDescription());
			}
			return response;
		}

		public virtual void deserialize(java.io.InputStream iInputStream)
		{
			java.io.ByteArrayOutputStream content = new java.io.ByteArrayOutputStream();
			sbyte[] buffer = new sbyte[4096];
			int read;
			while ((read = iInputStream.read(buffer)) > 0)
			{
				content.write(buffer, 0, read);
			}
			// The bytes are decoded only after all have arrived, so a UTF-8 character split across
			// two 4096-byte reads stays whole.
			_responseContent = content.toString("UTF-8");
			if (_trace.isTracing(1))
			{
				_trace.traceText("response = " + _responseContent);
			}
		}
	}
}
