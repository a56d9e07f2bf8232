// Stand-in for Unity's Android bridge: calls go by Java class and method name to the Java-side
// stand-ins in stubs/Android (C# classes marked [JavaClass("...")]), which answer through the
// game's AndroidJavaProxy objects by the callback's method name.
using System;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class JavaClassAttribute : Attribute
    {
        public string Name { get; }
        public JavaClassAttribute(string name) { Name = name; }
    }

    public class AndroidJavaException : Exception { public AndroidJavaException(string message) : base(message) { } }

    public class AndroidJavaObject : IDisposable
    {
        internal Type type;
        /// <summary>The Java-side stand-in object this wraps (null for a class).</summary>
        public object Instance { get; protected set; }

        protected AndroidJavaObject() { }
        public AndroidJavaObject(string className, params object[] args)
        {
            type = JavaClass(className);
            Instance = Activator.CreateInstance(type, Unwrap(args));
        }
        internal static AndroidJavaObject Wrap(object o) => o == null ? null : o as AndroidJavaObject ?? new AndroidJavaObject { type = o.GetType(), Instance = o };

        internal static Type JavaClass(string name) =>
            typeof(JavaClassAttribute).Assembly.GetTypes().FirstOrDefault(t => t.GetCustomAttribute<JavaClassAttribute>()?.Name == name)
            ?? throw new AndroidJavaException("java.lang.ClassNotFoundException: " + name);

        static object[] Unwrap(object[] args) => (args ?? new object[0]).Select(a => a is AndroidJavaObject j && !(a is AndroidJavaClass) ? j.Instance : a).ToArray();

        object Invoke(string method, object[] args, bool isStatic)
        {
            args = Unwrap(args);
            var flags = BindingFlags.Public | (isStatic ? BindingFlags.Static : BindingFlags.Instance);
            // The first public method with this name and argument count is taken, whatever the
            // argument types; Unity's bridge also matches the types to a Java signature.
            var m = type.GetMethods(flags).FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length)
                ?? throw new AndroidJavaException($"java.lang.NoSuchMethodError: {type.Name}.{method} with {args.Length} arguments");
            try { return m.Invoke(isStatic ? null : Instance, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        internal static T Convert<T>(object r)
        {
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)Wrap(r);
            if (r == null) return default;
            return r is T t ? t : (T)System.Convert.ChangeType(r, typeof(T));
        }

        public void Call(string methodName, params object[] args) => Invoke(methodName, args, false);
        public T Call<T>(string methodName, params object[] args) => Convert<T>(Invoke(methodName, args, false));
        public void CallStatic(string methodName, params object[] args) => Invoke(methodName, args, true);
        public T CallStatic<T>(string methodName, params object[] args) => Convert<T>(Invoke(methodName, args, true));
        public T Get<T>(string fieldName) => Convert<T>(Member(fieldName, BindingFlags.Instance));
        public T GetStatic<T>(string fieldName) => Convert<T>(Member(fieldName, BindingFlags.Static));
        object Member(string name, BindingFlags kind)
        {
            var flags = BindingFlags.Public | kind;
            var target = kind == BindingFlags.Static ? null : Instance;
            var f = type.GetField(name, flags);
            if (f != null) return f.GetValue(target);
            return (type.GetProperty(name, flags) ?? throw new AndroidJavaException("java.lang.NoSuchFieldError: " + name)).GetValue(target);
        }
        /// <summary>
        /// Does nothing; Unity's Dispose releases the Java-side reference.
        /// </summary>
        public void Dispose() { }
        public override string ToString() => Instance?.ToString() ?? type?.Name;
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { type = JavaClass(className); }
    }

    /// <summary>A C# object that a Java interface stands for; the Java side calls it by method name.</summary>
    public class AndroidJavaProxy
    {
        public readonly string javaInterface;
        public AndroidJavaProxy(string javaInterface) { this.javaInterface = javaInterface; }

        public virtual AndroidJavaObject Invoke(string methodName, object[] args)
        {
            args ??= new object[0];
            var m = GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(x => x.Name == methodName && x.GetParameters().Length == args.Length)
                ?? throw new AndroidJavaException($"No such proxy method: {GetType().Name}.{methodName}");
            var ps = m.GetParameters();
            var call = args.Select((a, i) => ps[i].ParameterType == typeof(AndroidJavaObject) ? AndroidJavaObject.Wrap(a) : a).ToArray();
            try { return AndroidJavaObject.Convert<AndroidJavaObject>(m.Invoke(this, call)); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }
    }
}
