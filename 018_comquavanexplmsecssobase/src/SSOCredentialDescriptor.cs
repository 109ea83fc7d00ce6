namespace com.quavanex.plmsecssobase
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;
	
	/// <summary> A descriptor for credential name=value pair for SSO Server designed to be extended before each release.<br>
	/// It describe the property of each credential.
	/// 
	/// </summary>
	[GuidAttribute("9e1d6395-be51-474b-ba53-0e8bca8efb76")]
	public class SSOCredentialDescriptor
	{
		/// <summary>
		/// Booleans start as false, while strings start as null until they are set or read from
		/// XML.
		/// </summary>
		private bool _HiddenState;
		private System.String _Name;
		private bool _PasswordState;
		private System.String _Type;
		private System.String _Validator;

		/// <summary>
		/// The default value is kept apart from the other fields. ToString does not write it, so a
		/// descriptor read back from XML keeps the empty string set by InitBlock.
		/// </summary>
		private System.String _defaultValue;
		/// <summary> Default Constructor.
		/// 
		/// </summary>
		public SSOCredentialDescriptor()
		{
			// This ensures getDefaultValue returns "" instead of null when no value has been set.
			InitBlock();
		}

		/// <summary> Default getter of HiddenState.
		/// 
		/// </summary>
		/// <returns> HiddenState<br>
		/// </returns>
		public virtual bool getHiddenState()
		{
			return _HiddenState;
		}
		
		/// <summary> Default setter of HiddenState.<br>
		/// 
		/// </summary>
		/// <param name="iValue">HiddenState<br>
		/// </param>
		public virtual void  setHiddenState(bool iValue)
		{
			_HiddenState = iValue;
		}
		

		/// <summary> Default getter of Name.<br>
		/// 
		/// </summary>
		/// <returns> name<br>
		/// </returns>
		public virtual System.String getName()
		{
			return _Name;
		}
		
		/// <summary> Default setter of Name.<br>
		/// 
		/// </summary>
		/// <param name="iValue">Name<br>
		/// </param>
		public virtual void  setName(System.String iValue)
		{
			_Name = iValue;
		}
		
		/// <summary> Default getter of PasswordState property.<br>
		/// 
		/// </summary>
		/// <returns> PasswordState<br>
		/// </returns>
		public virtual bool getPasswordState()
		{
			return _PasswordState;
		}
		
		/// <summary> Default setter of PasswordState property.<br>
		/// 
		/// </summary>
		/// <param name="iValue">PasswordState<br>
		/// </param>
		public virtual void  setPasswordState(bool iValue)
		{
			_PasswordState = iValue;
		}
		

		/// <summary> Default getter of the type property.<br>
		/// 
		/// </summary>
		/// <returns> type<br>
		/// 
		/// 
		/// 
		/// 
		/// </returns>
		public virtual System.String getType()
		{
			return _Type;
		}
		
		/// <summary> Default setter of the type property.<br>
		/// 
		/// </summary>
		/// <param name="iValue">type<br>
		/// </param>
		public virtual void  setType(System.String iValue)
		{
			_Type = iValue;
		}
		
		/// <summary> Default getter of the defaultValue property.<br>
		/// 
		/// </summary>
		/// <returns> defaultValue<br>
		/// 
		/// 
		/// 
		/// 
		/// </returns>
		public virtual System.String getDefaultValue()
		{
			return _defaultValue;
		}
		
		/// <summary> Default setter of the defaultValue property.<br>
		/// 
		/// </summary>
		/// <param name="iValue">defaultValue<br>
		/// </param>
		public virtual void  setDefaultValue(System.String iValue)
		{
			_defaultValue = iValue;
		}
		
		/// <summary> Default getter of Validator.<br>
		/// 
		/// </summary>
		/// <returns> Validator<br>
		/// 
		/// </returns>
		public virtual System.String getValidator()
		{
			return _Validator;
		}
		
		/// <summary> Default setter of Validator.<br>
		/// 
		/// </summary>
		/// <param name="iValue">Validator<br>
		/// </param>
		public virtual void  setValidator(System.String iValue)
		{
			_Validator = iValue;
		}

		/// <summary> Returns a string representation of the object.
		/// 
		/// 
		/// </summary>
		/// <returns> A string representation of the object.
		/// 
		/// </returns>
		public override System.String ToString()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			
			// Text attributes are XML-escaped. The booleans are written as lowercase "true" or
			// "false", which is the exact form the reader in SSOCredential compares against. For
			// example, a password field that is not hidden gives passwordState="true"
			// hiddenState="false".
			sb.Append("<SSOCredentialDescriptor name=\"" + System.Security.SecurityElement.Escape(getName()) + "\" " + "type=\"" + System.Security.SecurityElement.Escape(getType()) + "\" " + "validator=\"" + System.Security.SecurityElement.Escape(getValidator()) + "\" " + "passwordState=\"" + (getPasswordState() ? "true" : "false") + "\" " + "hiddenState=\"" + (getHiddenState() ? "true" : "false") + "\"" + "/>");
			return sb.ToString();
		}

		private void  InitBlock()
		{
			_defaultValue = "";
		}
	}
}
