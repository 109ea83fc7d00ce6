using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.jalvovan.client.api.embeddedscripts.soap
{
	
	/// <summary>
	/// This class represents a SOAP exception which may be a general exception or result from a SOAP fault condition.
	/// 
	/// </summary>
	public class SOAPException:java.lang.Exception
	{
		/// <summary>
		/// The fault may be null when the exception was built from a message alone.
		/// </summary>
		private SOAPFault fault;
		
		/// <summary> 
		/// Constructor for SOAPException from a SOAP fault & an exception message.
		/// 
		/// Params:    fault - A SOAP fault, exceptionMessage - Message associated with exception.
		/// 
		/// </summary>
		public SOAPException(SOAPFault fault, System.String exceptionMessage):base(exceptionMessage)
		{
			this.fault = fault;
		}
		
		/// <summary> 
		/// Constructor for SOAPException from an exception message.
		/// 
		/// Params:    exceptionMessage - Message associated with exception.
		/// 
		/// </summary>
		public SOAPException(System.String exceptionMessage):this(null, exceptionMessage)
		{
		}

		/// <summary> 
		/// Sets the SOAP fault associated with this exception.
		/// 
		/// Params:    fault - A SOAP fault.
		/// 
		/// </summary>
		public virtual void  setFault(SOAPFault fault)
		{
			this.fault = fault;
		}

		/// <summary> 
		/// Returns the SOAP fault associated with this exception.
		/// 
		/// Returns:   A SOAP fault
		/// 
		/// </summary>
		public virtual SOAPFault getFault()
		{
			return fault;
		}
		
		public override System.String getMessage()
		{
			return base.getMessage();
		}
		
		public override System.String ToString()
		{
			// Appends the fault text only when a fault is present, so without one the result ends
			// in a bare newline.
			return getMessage() + "\n" + ((getFault() != null)?getFault().ToString():"");
		}

		public override System.Object MemberwiseClone()
		{
			return base.MemberwiseClone();
		}
	}
}
