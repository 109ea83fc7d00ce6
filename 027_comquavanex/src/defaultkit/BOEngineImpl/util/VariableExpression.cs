/*
 * Expression node for a named variable. Names starting with BOColumn., BOVariable. or BO. are
 * looked up in the pgm table. Any other name stands for its own text when it is evaluated as a
 * string.
 */
using System;
namespace com.quavanex.defaultkit.BOEngineImpl.util
{
	
	
	[com.ms.vjsharp.cor.JavaFlags(32)]
	public class VariableExpression:Expression
	{
		
		
		private System.String v;
		
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public VariableExpression(System.String a)
		{
			v = a;
		}
		
		public override java.util.Vector getVariableExpression(java.util.Vector _variables)
		{
			// Appends this name to the caller's vector and returns that same vector, so a walk
			// over a tree can collect every variable name into one list.
			_variables.addElement(v);
			return _variables;
		}
		
		public virtual System.String getVariableName()
		{
			return v;
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOEvaluateExpressionError;")]
		public override System.String stringValue(java.util.Hashtable pgm)
		{
			
			// Example: with pgm mapping BOVariable.x to "42", BOVariable.x yields "42", while the
			// unprefixed name abc yields abc without any lookup. Bound values are cast to String
			// here.
			if (com.ms.vjsharp.lang.StringImpl.startsWith(v, "BOColumn.") || com.ms.vjsharp.lang.StringImpl.startsWith(v, "BOVariable.") || com.ms.vjsharp.lang.StringImpl.startsWith(v, "BO."))
			{
				System.String bound = (System.String) pgm.get(v);
				if (bound == null)
					throw new com.quavanex.BOInterfaces.exception.BOEvaluateExpressionError(new System.Text.StringBuilder().Append(v).Append(" is undefined").ToString());
				return bound;
			}
			else
				return v;
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOEvaluateExpressionError;")]
		public override int getValueType(java.util.Hashtable pgm)
		{
			
			// Returns 1 for unprefixed names and for prefixed names bound to a String, returns 2
			// for any other bound object, and throws when a prefixed name is unbound.
			if (com.ms.vjsharp.lang.StringImpl.startsWith(v, "BOColumn.") || com.ms.vjsharp.lang.StringImpl.startsWith(v, "BOVariable.") || com.ms.vjsharp.lang.StringImpl.startsWith(v, "BO."))
			{
				System.Object bound = pgm.get(v);
				if (bound == null)
					throw new com.quavanex.BOInterfaces.exception.BOEvaluateExpressionError(new System.Text.StringBuilder().Append(v).Append(" is undefined").ToString());
				if (bound is System.String)
					return 1;
			}
			else
				return 1;
			
			return 2;
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOEvaluateExpressionError;")]
		public override double value(java.util.Hashtable pgm)
		{
			// Unlike the string path, this looks up every name whatever its prefix and casts the
			// bound value to java.lang.Double.
			java.lang.Double bound = (java.lang.Double) pgm.get(v);
			if (bound == null)
				throw new com.quavanex.BOInterfaces.exception.BOEvaluateExpressionError(new System.Text.StringBuilder().Append(v).Append(" is undefined").ToString());
			return bound.doubleValue();
		}
		
		public override System.String unparse()
		{
			return v;
		}
		
		public override System.String ToString()
		{
			return new System.Text.StringBuilder().Append("VariableExpression: ").Append(v).ToString();
		}
	}
}
