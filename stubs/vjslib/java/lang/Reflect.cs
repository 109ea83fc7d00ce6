// Replacement of the Visual J# runtime: java.lang.reflect.Method and Constructor over System.Reflection.
using Sys = global::System;

namespace java.lang.reflect
{
    internal static class Boxing
    {
        /// <summary>Java wrappers become the primitives a .NET parameter wants.</summary>
        internal static object[] toClr(object[] args, Sys.Reflection.ParameterInfo[] ps)
        {
            if (args == null) return new object[0];
            var r = (object[])args.Clone();
            for (int i = 0; i < r.Length && i < ps.Length; i++)
            {
                var t = ps[i].ParameterType;
                // Any Number fills any of these numeric parameters, narrowing included, such as a
                // Long into an int, where Java's Method.invoke only widens and otherwise throws
                // IllegalArgumentException.
                r[i] = r[i] switch
                {
                    java.lang.Boolean b when t == typeof(bool) => b.booleanValue(),
                    java.lang.Character c when t == typeof(char) => c.charValue(),
                    java.lang.Number n when t == typeof(int) => n.intValue(),
                    java.lang.Number n when t == typeof(long) => n.longValue(),
                    java.lang.Number n when t == typeof(double) => n.doubleValue(),
                    java.lang.Number n when t == typeof(float) => n.floatValue(),
                    java.lang.Number n when t == typeof(short) => n.shortValue(),
                    _ => r[i]
                };
            }
            return r;
        }

        /// <summary>A primitive result comes back in its Java wrapper.</summary>
        internal static object toJava(object o) => o switch
        {
            bool b => java.lang.Boolean.valueOf(b),
            int i => new java.lang.Integer(i),
            long l => new java.lang.Long(l),
            double d => new java.lang.Double(d),
            float f => new java.lang.Float(f),
            short s => new java.lang.Short(s),
            char c => new java.lang.Character(c),
            _ => o
        };
    }

    public sealed class Method
    {
        private readonly Sys.Reflection.MethodInfo m;
        internal Method(Sys.Reflection.MethodInfo m) { this.m = m; }
        public string getName() => m.Name;
        public java.lang.Class getReturnType() => java.lang.Class.FromType(m.ReturnType);
        public java.lang.Class[] getParameterTypes() => Sys.Array.ConvertAll(m.GetParameters(), p => java.lang.Class.FromType(p.ParameterType));
        public java.lang.Class getDeclaringClass() => java.lang.Class.FromType(m.DeclaringType);

        public object invoke(object target, object[] args)
        {
            try { return Boxing.toJava(m.Invoke(target, Boxing.toClr(args, m.GetParameters()))); }
            catch (Sys.Reflection.TargetInvocationException e) { throw new InvocationTargetException(java.lang.ObjectHelper.wrap(e)); }
            catch (Sys.ArgumentException e) { throw new java.lang.IllegalArgumentException(e.Message); }
        }
        public override string ToString() => m.ToString();
    }

    public sealed class Constructor
    {
        private readonly Sys.Reflection.ConstructorInfo c;
        internal Constructor(Sys.Reflection.ConstructorInfo c) { this.c = c; }
        public java.lang.Class[] getParameterTypes() => Sys.Array.ConvertAll(c.GetParameters(), p => java.lang.Class.FromType(p.ParameterType));
        public java.lang.Class getDeclaringClass() => java.lang.Class.FromType(c.DeclaringType);

        public object newInstance(object[] args)
        {
            if (c.DeclaringType.IsAbstract) throw new java.lang.InstantiationException(c.DeclaringType.FullName);
            try { return c.Invoke(Boxing.toClr(args, c.GetParameters())); }
            catch (Sys.Reflection.TargetInvocationException e) { throw new InvocationTargetException(java.lang.ObjectHelper.wrap(e)); }
            catch (Sys.ArgumentException e) { throw new java.lang.IllegalArgumentException(e.Message); }
        }
    }
}
