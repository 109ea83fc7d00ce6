/*
 * Wraps a failure raised while running an executable, keeping the underlying Java exception so a
 * catcher can reach the cause. The two-argument form also passes a message to the base exception.
 */
using System;
namespace com.quavanex.corefoundation.BODataInterfaces
{
	
	//--------------------------------------------------------------
	//Exception during execution
	//--------------------------------------------------------------
	public class BOExecutionException:com.quavanex.BOInterfaces.exception.BOException
	{
		/// <summary>
		/// Holds whatever the constructor received, so it is null when the caller passed null;
		/// getWrappedException returns it as is.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public java.lang.Exception wrappedException; // Last error internal status
		
		public BOExecutionException(java.lang.Exception e):base()
		{
			wrappedException = null;
			wrappedException = e;
		}
		
		public BOExecutionException(System.String s, java.lang.Exception e):base(s)
		{
			wrappedException = null;
			wrappedException = e;
		}
		
		public java.lang.Exception getWrappedException()
		{
			return wrappedException;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227076)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
