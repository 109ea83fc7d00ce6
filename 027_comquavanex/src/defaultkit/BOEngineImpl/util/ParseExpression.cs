/*
 * Builds expression trees from a StreamTokenizer by recursive descent. Each method handles one
 * precedence level and calls the next tighter one for its operands. From loosest to tightest the
 * levels are &, | and # in expression; + and - in sum; *, / and = in term; right-associative ^ in
 * factor; unary ! and - in primary; and numbers, words and parentheses in element. A level that
 * reads a token it does not handle pushes it back, so the caller sees it next. Parsing starts at
 * expression. For "1+2*3", sum gets 1 from term, sees "+", and term then builds 2*3, giving ADD(1,
 * MUL(2,3)), which evaluates to 7.
 */
using System;
using java.io;
using com.quavanex.defaultkit.BOEngineImpl.util;

namespace com.quavanex.defaultkit.BOEngineImpl.util {
public class ParseExpression: Expression {
    /* This is a recursive-descent parser for an add-on to a process designer */


    public static Expression element(StreamTokenizer st) /* throws SyntaxError*/ {
        Expression result = null;
        try {
            // Reads one token and turns it into a leaf or a parenthesised subexpression.
            int subi=st.nextToken();
            switch (subi) {
            case StreamTokenizer.TT_NUMBER:
                result=new ConstantExpression(st.nval);
                break;
            case StreamTokenizer.TT_WORD:
                // Words with one of these prefixes become variable references, and any other word
                // becomes a string constant.
                if (st.sval!=null && (st.sval.StartsWith("BOColumn.")||st.sval.StartsWith("BOVariable.")||st.sval.StartsWith("BO."))){
                    result = new VariableExpression(st.sval);
                }else{
                    result = new StringConstantExpression(st.sval);
                }
                break;
            case '(':
                // A parenthesised group restarts at the loosest level, and the closing parenthesis
                // must be the next token after it.
                result = expression(st);
                st.nextToken();
                if (st.ttype != ')') {
                    st.pushBack();
                    throw new SyntaxError("Mismatched parenthesis." );
                }
                break;
            default:
                st.pushBack();
                throw new SyntaxError("Unexpected symbol on input.");
            }
        } catch (IOException ) {
            throw new SyntaxError("Caught an I/O exception.");
        }
        return result;
    }

    public static Expression primary(StreamTokenizer st) /* throws SyntaxError*/ {
        Expression result;
        try {
            switch (st.nextToken()) {
            // The unary operators recurse into primary, so "--x" nests two negations.
            case '!':
                result = new Expression(OP_NOT, primary(st));
                break;
            case '-':
                result = new Expression(OP_NEG, primary(st));
                break;
            default:
                st.pushBack();
                result = element(st);
                break;
            }
        } catch (IOException ) {
            throw new SyntaxError("Caught an I/O Exception.");
        }
        return result;
    }

    public static Expression factor(StreamTokenizer st) /* throws SyntaxError*/ {
        Expression result = primary(st);
        try {
            int tempo = st.nextToken();
            if (tempo == '^') {
                // Recursing into factor for the right side makes ^ right-associative, so "2^3^2"
                // becomes 2^(3^2) = 512. Unary minus binds tighter, so "-2^2" becomes (-2)^2 = 4.
                result = new Expression(OP_EXP, result, factor(st));
            } else {
                st.pushBack();
            }
        } catch (IOException ) {
            throw new SyntaxError("Caught an I/O Exception.");
        }
        return result;
    }

    public static Expression term(StreamTokenizer st) /* throws SyntaxError*/ {
        Expression result;
        bool done = false;

        result = factor(st);
        while (!done) {
            try {
                switch (st.nextToken()) {
                case '*':
                    // Each new node takes the tree built so far as its left child, so "8/4/2"
                    // becomes (8/4)/2 = 1.
                    result = new Expression(OP_MUL, result, factor(st));
                    break;
                case '/':
                    result = new Expression(OP_DIV, result, factor(st));
                    break;
                // Equality sits at the same level as * and /, so "a+b=c" parses as a+(b=c), and
                // "a*b=c" as (a*b)=c.
                case '=':
                    result = new Expression(OP_EQUAL, result, factor(st));
                    break;
                default:
                    st.pushBack();
                    done = true;
                    break;
                }
            } catch (IOException ) {
                throw new SyntaxError("Caught an I/O exception.");
            }
        }
        return result;
    }

    public static Expression sum(StreamTokenizer st) /* throws SyntaxError*/ {
        Expression result;
        bool done = false;

        result = term(st);
        while (!done) {
            try {
                switch (st.nextToken()) {
                case '+':
                    result = new Expression(OP_ADD, result, term(st));
                    break;
                case '-':
                    result = new Expression(OP_SUB, result, term(st));
                    break;
                default:
                    // The token that ends the loop is returned to the tokenizer for the next level
                    // out.
                    st.pushBack();
                    done = true;
                    break;
                }
            } catch (IOException ) {
                throw new SyntaxError("Caught an I/O Exception.");
            }
        }
        return result;
    }


    /// <summary>
    /// The loosest level and the entry point. Any token left after a full parse is pushed back, so
    /// the caller decides how trailing input is handled.
    /// </summary>
    public static Expression expression(StreamTokenizer st) /* throws SyntaxError*/ {
        Expression result;
        bool done = false;

        result = sum(st);
        while (!done) {
            try {
                switch (st.nextToken()) {
                case '&':
                    result = new Expression(OP_AND, result, sum(st));
                    break;
                case '|':
                    result = new Expression(OP_IOR, result, sum(st));
                    break;
                case '#':
                    result = new Expression(OP_XOR, result, sum(st));
                    break;
                default:
                    done = true;
                    st.pushBack();
                    break;
                }
            } catch (IOException ) {
                throw new SyntaxError("Got an I/O Exception.");
            }
        }
        return result;
    }

}
}
