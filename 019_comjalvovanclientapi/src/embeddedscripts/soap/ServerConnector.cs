/*
 * Carries a SOAP request string for the HTTP layer it plugs into. setRequestContent stores the
 * string, and serialize writes it to the stream that this layer supplies. The response field
 * starts as null.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.quavanex.catjsystem.catjsyhttp;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.xmlparser.xmlutils;

namespace com.jalvovan.client.api.embeddedscripts.soap
{
	public partial class ServerConnector:com.quavanex.catjsystem.catjsyhttp.ISerializable, com.quavanex.catjsystem.catjsyhttp.IDeserializable
	{
		public ServerConnector()
		{
			_requestContent = null;
			_responseContent = null;
		}
		public virtual System.String getResponseContent()
		{
			return _responseContent;
		}
		public virtual void  setRequestContent(System.String iRequestContent)
		{
			_requestContent = iRequestContent;
		}
		public virtual void  serialize(java.io.OutputStream iOutputStream)
		{
			java.io.PrintWriter printStream = new java.io.PrintWriter(iOutputStream);
			// println adds a line separator after the request. The flush is needed because
			// PrintWriter buffers, and the stream is left open for the caller.
			printStream.println(_requestContent);
			printStream.flush();
			// Tracing runs after the write, so a logged request has already been written to the
			// stream.
			if ((_trace.isTracing(1)))
			{
				_trace.traceText("----------------------------------------------------------------");
				_trace.traceText("request = " + _requestContent);
			}
		}
		private static CATIMonitor _trace;
		private System.String _requestContent;
		private System.String _responseContent;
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
