using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;


namespace com.jalvovan.client.api.embeddedscripts.soap
{
	
	
	/// <summary>
	/// This class defines a SOAP fault which returns information error because of a failed SOAP method invocation.
	/// 
	/// </summary>
	public class SOAPFault
	{
		/// <summary>
		/// The fields are public and mutable, so the getters do not guard them.
		/// </summary>
		public System.String faultCode;
		public System.String faultDescription;
		public System.String details;
		
		/// <summary> 
		/// Constructor of the fault
		/// 
		/// Params:    faultCode - Code of fault
		/// description - Message fault
		/// details - Detail about the fault
		/// 
		/// </summary>
		public SOAPFault(System.String faultCode, System.String description, System.String details)
		{
			this.faultCode = faultCode;
			this.faultDescription = description;
			this.details = details;
		}

		/// <summary> 
		/// Returns the fault code. 
		/// 
		/// Returns:   Fault code
		/// 
		/// </summary>
		public virtual System.String getCode()
		{
			return faultCode;
		}
		
		/// <summary> 
		/// Returns the fault description message. 
		/// 
		/// Returns:   Fault message description
		/// 
		/// </summary>
		public virtual System.String getDescription()
		{
			return faultDescription;
		}
		
		/// <summary> 
		/// Returns the fault details. 
		/// 
		/// Returns:   Fault details
		/// 
		/// </summary>
		public virtual System.String getDetails()
		{
			return details;
		}
		
		public override System.String ToString()
		{
			// Null fields print as the text "null", and each line ends with '\n'.
			return "SOAP fault : " + faultCode + '\n' + "Description : " + faultDescription + '\n' + "Details : " + details + '\n';
		}

		public virtual System.Object MemberwiseClone()
		{
			return base.MemberwiseClone();
		}
	}
}
