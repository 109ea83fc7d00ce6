// Replacement of the Visual J# runtime: java.lang.Throwable and the java.lang exception classes.
namespace java.lang
{
    public class Throwable : global::System.Exception
    {
        private Throwable cause;
        private readonly string detail;

        public Throwable() : base() { }
        public Throwable(string message) : base(message) { detail = message; }
        public Throwable(string message, Throwable cause) : base(message, cause) { detail = message; this.cause = cause; }
        public Throwable(Throwable cause) : base(cause?.ToString(), cause) { detail = cause?.ToString(); this.cause = cause; }

        public virtual string getMessage() => detail;
        public virtual string getLocalizedMessage() => getMessage();
        public virtual Throwable getCause() => cause;
        /// <summary>
        /// Replaces any earlier cause, where Java throws IllegalStateException when a cause is
        /// already set and IllegalArgumentException when a throwable is given itself.
        /// </summary>
        public virtual Throwable initCause(Throwable c) { cause = c; return this; }
        /// <summary>
        /// Records nothing and returns this, unlike Java, which captures the current stack here.
        /// </summary>
        public virtual Throwable fillInStackTrace() => this;

        public virtual void printStackTrace() => printStackTrace(System.err);
        public virtual void printStackTrace(java.io.PrintStream s) { s.println(describe()); }
        public virtual void printStackTrace(java.io.PrintWriter s) { s.println(describe()); }

        private string describe()
        {
            // StackTrace is the .NET one, null until the exception is thrown, so a Throwable
            // printed before any throw shows no frames, while Java captures them at construction.
            string text = ToString() + (StackTrace != null ? global::System.Environment.NewLine + StackTrace : "");
            return cause != null ? text + global::System.Environment.NewLine + "Caused by: " + cause.describe() : text;
        }

        public override string ToString()
        {
            string m = getLocalizedMessage();
            string name = GetType().FullName;
            return m != null ? name + ": " + m : name;
        }

        public virtual object MemberwiseClone()
        {
            ObjectHelper.checkCloneable(this);
            return base.MemberwiseClone();
        }
    }

    public class Exception : Throwable
    {
        public Exception() { }
        public Exception(string m) : base(m) { }
        public Exception(string m, Throwable c) : base(m, c) { }
        public Exception(Throwable c) : base(c) { }
    }
    public class Error : Throwable
    {
        public Error() { }
        public Error(string m) : base(m) { }
    }
    public class RuntimeException : Exception
    {
        public RuntimeException() { }
        public RuntimeException(string m) : base(m) { }
        public RuntimeException(string m, Throwable c) : base(m, c) { }
        public RuntimeException(Throwable c) : base(c) { }
    }
    public class IllegalArgumentException : RuntimeException
    {
        public IllegalArgumentException() { }
        public IllegalArgumentException(string m) : base(m) { }
    }
    public class NumberFormatException : IllegalArgumentException
    {
        public NumberFormatException() { }
        public NumberFormatException(string m) : base(m) { }
    }
    public class IllegalStateException : RuntimeException
    {
        public IllegalStateException() { }
        public IllegalStateException(string m) : base(m) { }
    }
    public class NullPointerException : RuntimeException
    {
        public NullPointerException() { }
        public NullPointerException(string m) : base(m) { }
    }
    public class ClassCastException : RuntimeException
    {
        public ClassCastException() { }
        public ClassCastException(string m) : base(m) { }
    }
    public class ArithmeticException : RuntimeException
    {
        public ArithmeticException() { }
        public ArithmeticException(string m) : base(m) { }
    }
    public class NegativeArraySizeException : RuntimeException
    {
        public NegativeArraySizeException() { }
        public NegativeArraySizeException(string m) : base(m) { }
    }
    public class SecurityException : RuntimeException
    {
        public SecurityException() { }
        public SecurityException(string m) : base(m) { }
    }
    public class UnsupportedOperationException : RuntimeException
    {
        public UnsupportedOperationException() { }
        public UnsupportedOperationException(string m) : base(m) { }
    }
    public class IndexOutOfBoundsException : RuntimeException
    {
        public IndexOutOfBoundsException() { }
        public IndexOutOfBoundsException(string m) : base(m) { }
    }
    public class ArrayIndexOutOfBoundsException : IndexOutOfBoundsException
    {
        public ArrayIndexOutOfBoundsException() { }
        public ArrayIndexOutOfBoundsException(string m) : base(m) { }
        public ArrayIndexOutOfBoundsException(int index) : base("Array index out of range: " + index) { }
    }
    public class StringIndexOutOfBoundsException : IndexOutOfBoundsException
    {
        public StringIndexOutOfBoundsException() { }
        public StringIndexOutOfBoundsException(string m) : base(m) { }
        public StringIndexOutOfBoundsException(int index) : base("String index out of range: " + index) { }
    }
    public class CloneNotSupportedException : Exception
    {
        public CloneNotSupportedException() { }
        public CloneNotSupportedException(string m) : base(m) { }
    }
    public class InterruptedException : Exception
    {
        public InterruptedException() { }
        public InterruptedException(string m) : base(m) { }
    }
    public class ClassNotFoundException : Exception
    {
        public ClassNotFoundException() { }
        public ClassNotFoundException(string m) : base(m) { }
    }
    public class InstantiationException : Exception
    {
        public InstantiationException() { }
        public InstantiationException(string m) : base(m) { }
    }
    public class IllegalAccessException : Exception
    {
        public IllegalAccessException() { }
        public IllegalAccessException(string m) : base(m) { }
    }
    public class NoSuchMethodException : Exception
    {
        public NoSuchMethodException() { }
        public NoSuchMethodException(string m) : base(m) { }
    }
    public class NoSuchFieldException : Exception
    {
        public NoSuchFieldException() { }
        public NoSuchFieldException(string m) : base(m) { }
    }
}
namespace java.lang.reflect
{
    public class InvocationTargetException : java.lang.Exception
    {
        private readonly java.lang.Throwable target;
        public InvocationTargetException() { }
        public InvocationTargetException(java.lang.Throwable target) : base((string)null, target) { this.target = target; }
        public InvocationTargetException(java.lang.Throwable target, string m) : base(m, target) { this.target = target; }
        public virtual java.lang.Throwable getTargetException() => target;
    }
}
