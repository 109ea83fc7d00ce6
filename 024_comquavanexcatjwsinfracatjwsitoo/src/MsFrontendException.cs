/*
 * Wraps an underlying exception as a FrontendException, but reports that exception's text instead
 * of the message passed in. The constructor's message goes only to the base class. getMessage and
 * ToString both read the wrapped exception, so t must not be null.
 */
using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using com.quavanex.catjwsinfra.catjwsitools.frontend;
using com.quavanex.catjwsinfra.catjwsitools;
using com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.catjwsinfra;
using System.Web.Services.Description;
using System.Xml.Schema;
using System.Web.Services;
using javax.xml.@namespace;



namespace com.quavanex.catjwsinfra.catjwsitools.frontend.wsdl
{
// JSL Java Entity

	[JavaFlags(32)]
	public class MsFrontendException:com.quavanex.catjwsinfra.catjwsitools.frontend.FrontendException
	{
		private Exception _exception;
		
		[JavaFlags(0)]
		public MsFrontendException(string message, Exception t):base(message)
		{
			_exception = t;
		}
		
		public override void  printStackTrace()
		{
			base.printStackTrace();
		}
		
		public override void  printStackTrace(java.io.PrintStream s)
		{
			base.printStackTrace(s);
		}
		
		public override System.String getMessage()
		{
			return _exception.Message;
		}
		
		public override System.String ToString()
		{
			// With a wrapped message "bad schema", this yields "MsFrontendException:bad schema ["
			// followed by the wrapped exception's own ToString and "]".
			return "MsFrontendException:" + getMessage() + " [" + _exception.ToString() + "]";
		}
		
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227076)]
		public override System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
