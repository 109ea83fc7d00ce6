using System;
namespace com.quavanex.corefoundation.BODataInterfaces
{
	
	// ======================================================================
	// corefoundation.BODataInterfaces.BOMethodDescriptor
	// ======================================================================
	//----------------------------------------------------------------------
	// Holds information about a 'BOMethod'
	// Allows you to create a method description by-hand.
	// This description is required for any user method by any 'supporting program'
	//
	// A supporting program is for instance 'BOManager/boutil', 'App/xmlcom'.
	// They take in input a description, create it in the OS and do NOTHING with it.
	// You must install the methods and their description in the OS
	//----------------------------------------------------------------------
	[com.ms.vjsharp.cor.JavaInterface]
	public interface BOMethodDescriptor
	{
		
		// Get the associated XML description
		System.String getXMLDescription();
		
		// The short name of the method ('zero' for 'foo.zero')
		System.String getName();
		
		// The complete path name  ('foo.zero')
		System.String getPath();
		
		// The comment in BOSE
		System.String getComment();
		
		// The comment in the programming language containing the
		// argument descriptions.
		System.String getDocComment();
		
		// What is the implementation language?
		// 'Java' or 'Jcpp'
		System.String getImplementationLanguage();
		
		// What is the name of the implementation class?
		System.String getImplementationClassName();
		
		// The argument descriptions
		BOMethodDescriptor.Argument[] getInputsDefinition();
		
		// The results descriptions
		BOMethodDescriptor.Argument[] getResultsDefinition();
		
		// The error codes
		BOMethodDescriptor.ErrorCode[] getDefinedErrorCodes();
		
		// The error messages
		BOMethodDescriptor.ErrorMsg[] getDefinedErrorMessages();
		
		// The exceptions
		BOMethodDescriptor.ErrorException[] getDefinedExceptions();
		
		// The set of application which can use the method
		System.String[] getOwnerTypes();
		
		// --------------------------------------------------------------------------------
		// Collaborative classes for the BOMethodDescriptor
		// --------------------------------------------------------------------------------
		//
		[com.ms.vjsharp.cor.JavaFlags(41)]
		public class Argument
		{
			/// <summary>
			/// Field names come in pairs of name and alias; the braces show a sample value.
			/// </summary>
			public System.String name; // Element name in outputs/inputs list {document.title}
			public System.String alias; // Element alias (required to harden code in methods){title}
			public System.String uid; // Type or attribute internal name  {ODFolder}
			public System.String datatype; // Element type {STRING}
			public System.String comment; // A comment ??
			
			public Argument()
			{
			}
			
			public override System.String ToString()
			{
				return new System.Text.StringBuilder().Append(new System.Text.StringBuilder().Append(new System.Text.StringBuilder().Append(new System.Text.StringBuilder().Append(new System.Text.StringBuilder().Append(new System.Text.StringBuilder().Append(new System.Text.StringBuilder().Append(new System.Text.StringBuilder().Append("Argument(").Append(name).ToString()).Append("/").ToString()).Append(alias).ToString()).Append("/").ToString()).Append(uid).ToString()).Append("/").ToString()).Append(datatype).ToString()).Append(")").ToString();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227076)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
		}
		
		// Collaborative classes
		//
		[com.ms.vjsharp.cor.JavaFlags(41)]
		public class ErrorCode
		{
			/// <summary>
			/// Binds a symbolic error name to its numeric code.
			/// </summary>
			public System.String name;
			public int code;
			public System.String comment;
			
			public ErrorCode()
			{
			}
			
			public override System.String ToString()
			{
				return new System.Text.StringBuilder().Append(new System.Text.StringBuilder().Append(new System.Text.StringBuilder().Append(new System.Text.StringBuilder().Append("ErrorCode(").Append(name).ToString()).Append("/").ToString()).Append(code).ToString()).Append(")").ToString();
			}
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227076)]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
		}
		
		// Collaborative classes
		//
		[com.ms.vjsharp.cor.JavaFlags(41)]
		public class ErrorMsg
		{
			/// <summary>
			/// Binds a symbolic error name to its message text.
			/// </summary>
			public System.String name;
			public System.String msg;
			public System.String comment;
			
			public ErrorMsg()
			{
			}
			
			public override System.String ToString()
			{
				return new System.Text.StringBuilder().Append(new System.Text.StringBuilder().Append(new System.Text.StringBuilder().Append(new System.Text.StringBuilder().Append("ErrorMsg(").Append(name).ToString()).Append("/").ToString()).Append(msg).ToString()).Append(")").ToString();
			}
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227076)]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
		}
		
		// Collaborative classes
		//
		[com.ms.vjsharp.cor.JavaFlags(41)]
		public class ErrorException
		{
			public System.String name;
			public java.lang.Exception exct;
			public System.String comment;
			
			public ErrorException()
			{
			}
			
			public override System.String ToString()
			{
				// exct must be non-null here, or ToString throws.
				return new System.Text.StringBuilder().Append(new System.Text.StringBuilder().Append(new System.Text.StringBuilder().Append(new System.Text.StringBuilder().Append("ErrorException(").Append(name).ToString()).Append("/").ToString()).Append(exct.ToString()).ToString()).Append(")").ToString();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227076)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
		}
	}
}
