using System;
namespace com.quavanex.corefoundation.BODataInterfaces
{
	
	// ======================================================================
	// corefoundation.BODataInterfaces.BOMethodExecutionException
	// ======================================================================
	//----------------------------------------------------------------------
	// Superclass for any exception that may occur during the execution
	// of a method.
	// It contains the status of the execution, associated user error codes &
	// and user messages.
	// ----------------------------------------------------------------------
	public class BOMethodExecutionException:com.quavanex.BOInterfaces.exception.BOException
	{
		/// <summary>
		/// Original cause of the failure; it may be null if constructed so.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public java.lang.Exception wrappedException; // Last error internal status
		
		public BOMethodExecutionException(java.lang.Exception e):base()
		{
			wrappedException = null;
			// Stores the cause without checking it, so null is allowed.
			wrappedException = e;
		}
		
		public BOMethodExecutionException(System.String s, java.lang.Exception e):base(s)
		{
			wrappedException = null;
			wrappedException = e;
		}
		
		public java.lang.Exception getWrappedException()
		{
			return wrappedException;
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227076)]
		public override System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
