using System;
using com.ms.vjsharp.lang;

namespace com.quavanex.sdmwebservices.types
{
	/// <summary>
	/// Parameter stores and transports data from/to client.
	/// <p>
	/// A parameter is a generic container designed to store any type of data.
	/// data can be obtained in a basic string format.
	/// </p>
	/// </summary>
	[System.Runtime.InteropServices.GuidAttribute("a868707b-6d6c-466f-9f10-b192ba832ec2")]
	public class Parameter
	{
		/// <summary>
		/// Returns the parameter name.
		/// </summary>
		virtual public System.String getName()
		{
			return _Name;
		}
		
		/// <summary>
		/// Set the parameter name.
		/// </summary>
		virtual public void  setName(System.String iValue)
		{
			// Replaces the name outright, with no validation. Null is accepted and later returned
			// by getName.
			_Name = iValue;
		}
		
		/// <summary>
		/// Returns the value of the parameter in the string form.
		/// </summary>
		virtual public System.String getValue()
		{
			// Returns the stored string as-is. It is null if no value was ever set.
			return _Value;
		}
		
		/// <summary>
		/// Set the parameter value.
		/// </summary>
		virtual public void  setValue(System.String iValue)
		{
			// Replaces the value outright, with no validation. Null is accepted and later returned
			// by getValue.
			_Value = iValue;
		}
		
		/// <summary>
		/// Constructors for POJO style code.
		/// </summary>
		public Parameter()
		{
		}
		
		/// <summary>
		/// Constructors with initial values.
		/// </summary>
		/// <param name="name">
		/// name to initialize the Parameter name
		/// </param>
		/// <param name="value">
		/// value to initialize the Parameter value
		/// </param>
		public Parameter(System.String name, System.String value)
		{
			// No check is made here. Null or empty names are stored as given, and duplicate names
			// across an array are not detected by this class.
			_Name = name;
			// The value may be null. Such a Parameter is kept exactly like one with an empty value
			// would be, without conversion.
			_Value = value;
		}
		
		#region Variables
		/// <summary>
		/// Both fields stay null until set, since the parameterless constructor assigns nothing.
		/// Callers reading a Parameter built that way must expect null for the name and the value.
		/// </summary>
		private System.String _Name;
		/// <summary>
		/// The value is always held as a string, whatever it stands for. Any typed data must be
		/// formatted by the sender and parsed by the receiver.
		/// </summary>
		private System.String _Value;
		#endregion
	}
}
namespace com.quavanex.sdmwebservices
{
	using Parameter = com.quavanex.sdmwebservices.types.Parameter;
	using CATServiceException = com.quavanex.catjwsinfra.CATServiceException;
	using SessionToken = com.quavanex.catjwsinfra.SessionToken;
	using SessionTokenHolder = com.quavanex.catjwsinfra.SessionTokenHolder;

	/// <summary>
	/// Web service interface for SDM Web services
	/// </summary>
	[System.Runtime.InteropServices.GuidAttribute("35fc9bc9-0d11-4a71-95e6-6154c15aba54")]
	[com.ms.vjsharp.cor.JavaInterface]
	public interface ISDMWebServices
	{
		/// <summary>
		/// This function executes a custom Web service in Version6.
		/// </summary>
		/// <param name="iSessionID">
		/// is the Session Object
		/// </param>
		/// <param name="iParameters">
		/// is Paramter object containing key-value pair representing
		/// functionName and nbOfArguments in key field and value field is returned as String
		/// in which is parsed before getting the corrosponding
		/// Action Handler
		/// </param>
		/// <returns> Returns the output string
		/// a Version6 Web Service Action handler
		/// </returns>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
		System.String executeCommand(SessionToken iSessionID, Parameter[] iParameters);
		
		/// <summary>
		/// This function logs in the user in the server.
		/// </summary>
		/// <param name="iUser">
		/// is the user name from the list of the users on the server
		/// </param>
		/// <param name="iPassword">
		/// is the password of the user. It must be crypted.
		/// </param>
		/// <param name="dbLabel">
		/// is the name under which the server is registered on the same
		/// physical machine as the CATJWSServer. It just allows to use a
		/// a different server for each session.
		/// </param>
		/// <param name="oSessionId">
		/// will contain the SessionID token that must be used for further
		/// web service calls
		/// </param>
		/// <returns> Returns return code
		/// a Version6 Web Service Action handler
		/// </returns>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
		System.String sessionLogin(System.String iUser, System.String iPassword, System.String dbLabel, SessionTokenHolder oSessionId);
	}
}
