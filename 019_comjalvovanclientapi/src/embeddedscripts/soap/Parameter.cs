using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.jalvovan.client.api.embeddedscripts.soap
{
	
	/// <summary>
	/// This class defines a SOAP parameter consisting of two fields, the parameter's name and value.
	/// 
	/// </summary>
	public class Parameter
	{

        /// <summary>
        /// Name and value are untyped objects and are stored as given, with no null checks.
        /// </summary>
        private System.Object name;
		private System.Object value;
		
		public Parameter(System.Object name, System.Object value)
		{
			this.name = name;
			this.value = value;
		}

		/// <summary> 
		/// Returns the parameter's name.
		/// 
		/// Returns:   Name of the parameter
		/// 
		/// </summary>
		public virtual System.Object getName()
		{
			return name;
		}

		/// <summary> 
		/// Returns the parameter's value.
		/// 
		/// Returns:   Value of the parameter
		/// 
		/// </summary>
		public virtual System.Object getValue()
		{
			return value;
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
