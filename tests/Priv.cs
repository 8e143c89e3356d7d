/*
 * Reads fields or properties and calls methods by name through reflection, public or not, on an
 * instance or, when given a Type, on its statics.
 */
using System;
using System.Reflection;

namespace GMB编辑工具.Tests
{
    /// <summary>Reaches Form1's private members, as the program's own handlers do.</summary>
    static class Priv
    {
        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        public static object Get(object o, string name)
        {
            Type t = o as Type ?? o.GetType();
            FieldInfo f = t.GetField(name, All);
            return f != null ? f.GetValue(o is Type ? null : o) : t.GetProperty(name, All).GetValue(o is Type ? null : o);
        }

        public static T Get<T>(object o, string name) { return (T)Get(o, name); }

        public static object Call(object o, string name, params object[] args)
        {
            Type t = o as Type ?? o.GetType();
            // The inner exception is rethrown so tests see the program's own exception, not the
            // reflection wrapper.
            try { return t.GetMethod(name, All).Invoke(o is Type ? null : o, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }
    }
}
