/*
 * A node of an arithmetic and logical expression tree. It holds an operator code and up to two
 * child expressions. value evaluates the tree recursively against a table of variables,
 * stringValue joins string results, and unparse and ToString render the tree as text. Leaf classes
 * such as ConstantExpression override these methods.
 */
using System;
using java.util;
using com.quavanex.BOInterfaces.exception;
using com.quavanex.BOInterfaces.filter;


namespace com.quavanex.defaultkit.BOEngineImpl.util {
public class Expression: BOFilter {

    /// <summary>
    /// A unary node leaves arg1 null and keeps its operand in arg2, and the methods below test arg1
    /// for null to tell the two kinds apart.
    /// </summary>
    public Expression arg1;
    public Expression arg2;


    public int oper;

    public const int OP_ADD = 1;
    public const int OP_SUB = 2;
    public const int OP_MUL = 3;
    public const int OP_DIV = 4;
    public const int OP_EXP = 5;
    public const int OP_AND = 6;
    public const int OP_IOR = 7;
    public const int OP_XOR = 8;
    public const int OP_NOT = 9;
    public const int OP_NEG = 10;
    public const int OP_EQUAL = 11;

    public const int T_STRING = 1;
    public const int T_DOUBLE = 2;
    public const int T_UNDEFINED = 0;

    /// <summary>
    /// Indexed by the operator code, so entry 0 is empty. Subtraction and negation both print as
    /// "-".
    /// </summary>
    public static readonly string[] opVals = {
            "", "+", "-", "*", "/", "^", "&", "|", "#", "~", "-", "=",
    };




    protected Expression() {}


    public Expression(int op, Expression a, Expression b) {
        arg1 = a;
        arg2 = b;
        oper = op;
    }

    public Expression(int op, Expression a) {
        arg2 = a;
        oper = op;
    }



    /// <summary>
    /// Walks both children and skips constant leaves and null children. Collection happens in the
    /// shared vector that is passed in, which is also returned.
    /// </summary>
    public virtual Vector getVariableExpression(Vector _variables) {
        if (!(arg1 is ConstantExpression) && !(arg1 is StringConstantExpression) && arg1!=null)
            arg1.getVariableExpression(_variables);

        if (!(arg2 is ConstantExpression) && !(arg2 is StringConstantExpression) && arg2!=null)
            arg2.getVariableExpression(_variables);

        return _variables;
    }


    public override String ToString() {
        String a = "(";
        if (arg1 != null)
            a = a + arg1.ToString();
        // Needs a non-null arg2, and every constructor shown fills arg2. An example result is
        // "(1.0+2.0)".
        a = a + (opVals[oper] + arg2.ToString() + ")");
        return a;
    }

    public virtual int getValueType(Hashtable vars) /*throws BOEvaluateExpressionError */ {

        // we assume two args have the same type
        if (arg1 == null)
            return arg2.getValueType(vars);
        // Whenever arg1 exists, its type is returned, whether or not the types match.
        if (arg1.getValueType(vars) == arg2.getValueType(vars))
            return arg1.getValueType(vars);

        return arg1.getValueType(vars);
    }


    public virtual String stringValue(Hashtable vars) /*throws BOEvaluateExpressionError */ {
        if (arg1 == null)
            return arg2.stringValue(vars);
        // Binary nodes concatenate both string values whatever the operator is.
        return (arg1.stringValue(vars) + arg2.stringValue(vars));
    }

    public virtual String unparse() {
        if (arg1 == null)
            return opVals[oper] + arg2.unparse();
        else
            return "(" + arg1.unparse() + " " + opVals[oper] + " " + arg2.unparse() + ")";
    }

    public virtual double value(Hashtable vars) /*throws BOEvaluateExpressionError */ {
        double result;
        switch (oper) {
        case OP_ADD:
            return (arg1.value(vars) + arg2.value(vars));
        case OP_SUB:
            return (arg1.value(vars) - arg2.value(vars));
        case OP_MUL:
            return (arg1.value(vars) * arg2.value(vars));
        case OP_DIV:
            // The divisor is evaluated twice, once for the zero test and once for the division.
            if (arg2.value(vars) == 0.0) throw new BOEvaluateExpressionError("divide by zero!");
            return (arg1.value(vars) / arg2.value(vars));
        case OP_XOR:
            {
                // The bitwise operators truncate both operands to long first, so 6.7 & 3 gives 6 &
                // 3 = 2.
                long tmp = (long)(arg1.value(vars)) ^ (long)(arg2.value(vars));
                return tmp;
            }
        case OP_IOR:
            {
                long tmp = (long)(arg1.value(vars)) | (long)(arg2.value(vars));
                return tmp;
            }
        case OP_AND:
            {
                long tmp = (long)(arg1.value(vars)) & (long)(arg2.value(vars));
                return tmp;
            }
        case OP_EXP:
            return Math.Pow(arg1.value(vars), arg2.value(vars));
        case OP_NOT:
            // XOR with -1 flips every bit, so 5 becomes -6.
            return (long)(arg2.value(vars)) ^ -1L;
        case OP_NEG:
            return 0.0 - (arg2.value(vars));
        case OP_EQUAL:
            try {
                // A string compared with a number is an error, not a false result.
                if (arg1.getValueType(vars) != arg2.getValueType(vars))
                    throw new BOEvaluateExpressionError("Illegal operator in expression!");
                // Equality yields 1.0 or 0.0. Strings compare by content, and every other type
                // compares by numeric value.
                switch (arg1.getValueType(vars)) {
                case T_STRING:
                    if(!(arg1.stringValue(vars)).Equals(arg2.stringValue(vars)))
                        result = 0.0;
                    else
                        result = 1.0;
                    return result;

                default:
                    if (arg1.value(vars) != arg2.value(vars))
                        result = 0.0;
                    else
                        result = 1.0;
                    return result;
                }
            } catch (BOEvaluateExpressionError exeval) {
                throw new BOEvaluateExpressionError(exeval.Message);
            }
        }
        // Any operator code without a case here, 0 for example, ends in this error.
        throw new BOEvaluateExpressionError("Illegal operator in expression!");
    }
}
}
