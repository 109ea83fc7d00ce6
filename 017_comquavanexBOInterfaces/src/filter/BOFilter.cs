/*
 * value computes a double from a Hashtable of variables and declares BOEvaluateExpressionError,
 * while getVariableExpression maps one Vector to another.
 */
using com.quavanex.BOInterfaces.exception;
using com.ms.vjsharp.cor;
using java.util;
namespace com.quavanex.BOInterfaces.filter
{
	[JavaInterface]
	public interface BOFilter
	{
		Vector getVariableExpression(Vector _variables);
		
		[JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOEvaluateExpressionError;")]
		double value(Hashtable vars);
	}
}
