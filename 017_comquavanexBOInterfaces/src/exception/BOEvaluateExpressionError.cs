/*
 * A java.lang.Exception subclass, built with or without a message, that BOFilter.value declares as
 * its thrown exception. MemberwiseClone returns a shallow copy.
 */
using java.lang;
using com.ms.vjsharp.cor;

namespace com.quavanex.BOInterfaces.exception
{
	public class BOEvaluateExpressionError : Exception
	{
		public BOEvaluateExpressionError()
		{
		}
		
		public BOEvaluateExpressionError(System.String s) : base(s)
		{
		}
		
		[JavaFlags(4227076)]
		
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
