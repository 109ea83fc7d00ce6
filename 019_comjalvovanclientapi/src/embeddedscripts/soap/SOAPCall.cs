/*
 * Sends one SOAP method call and returns its result value. invoke records the server URL and
 * object name on the instance and builds the payload document. It marshals that document to a
 * string and hands it to a new ServerConnector, which posts it and yields a SOAPResponse; the
 * value of that response is returned.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.quavanex.catjsystem.catjsymonitor;
using org.w3c.dom;

namespace com.jalvovan.client.api.embeddedscripts.soap
{
	public partial class SOAPCall:ISOAPCall
	{
		private static CATIMonitor _trace;
		private System.String targetObjectURI = null;
		private System.String methodName = null;
		private java.net.URL serverURL = null;
		private System.String serverObjectName = null;
		private System.String UploadURL;
		public SOAPCall(System.String UploadURL)
		{
			this.UploadURL = UploadURL;
		}
		public virtual System.Object invoke(java.net.URL serverURL, System.String serverObjectName, System.String methodName, System.String methodNameNSURI, java.util.Hashtable @params)
		{
			if ((_trace.isTracing(1)))
				_trace.traceText("serverURL = " + serverURL + "\nserverObjectName = " + serverObjectName + "\nmethodName = " + methodName + "\nmethodNameNSURI = " + methodNameNSURI + "\nparams = " + @params);
			
			// A second invoke on the same instance overwrites both fields.
			this.serverURL = serverURL;
			this.serverObjectName = serverObjectName;
			Document doc = this.createPayloadXML(methodName, methodNameNSURI, @params);
			System.String soapAPIRequest = this.marshal(doc);
			ServerConnector serverConnector = new ServerConnector();
			serverConnector.setRequestContent(soapAPIRequest);
			SOAPResponse response = serverConnector.postSOAPRequest(serverObjectName, serverURL, methodName);
			return response.getValue();
		}
		
		/// <summary>
		/// Keeps only the last path component, split on the platform separator by java.io.File, so
		/// "dir/report.txt" gives "report.txt".
		/// </summary>
		private System.String getFileName(System.String fullFileName)
		{
			java.io.File file = new java.io.File(fullFileName);
			return file.getName();
		}
		
		public virtual System.Object MemberwiseClone()
		{
			return base.MemberwiseClone();
		}
		public override System.String ToString()
		{
		    return ObjectImpl.jloToString(this);
		}
	}
}
