/*
 * Checked exception for syntax errors, with an optional message passed to the base exception.
 */
using System;
namespace com.quavanex.defaultkit.BOEngineImpl.util
{
	public class SyntaxError:java.lang.Exception
	{
		public SyntaxError():base()
		{
		}
		
		public SyntaxError(System.String s):base(s)
		{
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
