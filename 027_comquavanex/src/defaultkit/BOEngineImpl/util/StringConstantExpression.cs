/*
 * Expression node for a literal string whose value type is always 1 and whose value never needs
 * the variable table.
 */
using System;
namespace com.quavanex.defaultkit.BOEngineImpl.util
{
	
	[com.ms.vjsharp.cor.JavaFlags(32)]
	public class StringConstantExpression:Expression
	{
		
		
		private System.String v;
		
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public StringConstantExpression(System.String a)
		{
			v = a;
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOEvaluateExpressionError;")]
		public override int getValueType(java.util.Hashtable pgm)
		{
			return 1;
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOEvaluateExpressionError;")]
		public override System.String stringValue(java.util.Hashtable pgm)
		{
			// The literal NULL evaluates to an empty string, while unparse still returns NULL so
			// the source text is kept.
			if (com.ms.vjsharp.lang.StringImpl.equals(v, "NULL"))
				return "";
			else
				return v;
		}
		
		public override System.String unparse()
		{
			return v;
		}
		
		public override System.String ToString()
		{
			return new System.Text.StringBuilder().Append("StringConstantExpression : ").Append(v).ToString();
		}
	}
}
