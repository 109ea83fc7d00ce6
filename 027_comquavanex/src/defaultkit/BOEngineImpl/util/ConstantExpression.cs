/*
 * A leaf of the expression tree that holds a fixed double. It returns that number whatever the
 * variables are and always reports the numeric type. It is skipped when the tree collects its
 * variables.
 */
using System;
using java.util;
using com.quavanex.BOInterfaces.BODataInterfaces;
using com.quavanex.BOInterfaces.BODataInterfaces.context;
using com.quavanex.BOInterfaces.BODataInterfaces.type;
using com.quavanex.BOInterfaces.exception;
using com.quavanex.BOInterfaces.filter;
using com.quavanex.corefoundation;
using com.quavanex.corefoundation.BODataInterfaces;
using com.quavanex.corefoundation.BODataProviderInterfaces;
using com.quavanex.defaultkit.BOEngineImpl.type;


namespace com.quavanex.defaultkit.BOEngineImpl.util {

public class ConstantExpression: Expression {
    double v;

    public ConstantExpression(double a) {
        v = a;
    }

    public override double value(Hashtable pgm) /*throws BOEvaluateExpressionError */ {
        return v;
    }

    public override int getValueType(Hashtable pgm) {
        return T_DOUBLE;
    }

    public override String unparse() {
        // Uses the default conversion of double to string, so 2.5 unparses as "2.5".
        return "" + v;
    }

    public override String ToString() {
        return "ConstantExpression : " + v;
    }
}
}
