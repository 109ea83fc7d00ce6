using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;


using org.w3c.dom;

namespace com.jalvovan.client.api.embeddedscripts.soap
{
	/// <summary>
	/// This class defines SOAP information provided by a SOAP server that includes a result code 
	/// (success or failure) and a method response.
	/// If the operation was successful, this result code describes a HTTP status code 
	/// (for example, 200 for OK); otherwise, it describes a SOAP fault description.
	/// 
	/// </summary>
	public partial class SOAPResponse
	{
		/// <summary>
		/// Starts with no fault and no value; unmarshall reads them from the payload.
		/// </summary>
		private bool fault;
		private SOAPFault sfault;
		private System.String methodName;
		private System.String payload;
		private System.Object value;
		public SOAPResponse(System.String methodName, System.String payload)
		{
			fault = false;
			sfault = null;
			
			this.methodName = methodName;
			this.payload = payload;
		}
		public virtual System.Object getValue()
		{
			return value;
		}
		public virtual bool isFault()
		{
			return fault;
		}
		public virtual SOAPFault getFault()
		{
			return sfault;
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
