// Stand-in for Mono.Android: the JNI runtime. A handle table maps each handle to its Java-side value (a stand-in registered
// with JavaSide, a string, a boxed primitive, a class or method id) and to its managed peer; calls are dispatched by JNI
// class name and method signature to the Java-side stand-in, or from Java to the managed method registered with that signature.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Runtime;

namespace Java.Interop
{
    /// <summary>
    /// A C# stand-in of an object on the Java side. Arguments and results are Java-side values: null, string,
    /// boxed primitives, arrays, other JavaSideObjects, or managed objects implementing Java interfaces.
    /// </summary>
    public abstract class JavaSideObject
    {
        readonly string[] _classes;

        /// <param name="classes">The JNI class name first, then the classes and interfaces it is an instance of.</param>
        protected JavaSideObject(params string[] classes)
        {
            _classes = classes;
        }

        public string ClassName => _classes[0];

        public bool IsInstanceOf(string className)
        {
            return className == "java/lang/Object" || Array.IndexOf(_classes, className) >= 0;
        }

        /// <summary>Runs the Java method with this name and JNI signature.</summary>
        public abstract object Invoke(string name, string signature, object[] args);
    }

    /// <summary>Registration of the Java side of bound classes, and calls across the boundary.</summary>
    public static class JavaSide
    {
        internal static readonly ConcurrentDictionary<string, (Func<string, object[], object> Create, Func<string, string, object[], object> Statics)> Classes = new();

        /// <summary>
        /// Registers the Java side of a class: <paramref name="create"/> gets the constructor signature and arguments;
        /// <paramref name="statics"/> gets static method calls (name, signature, args) and static field reads (name, field type, null).
        /// </summary>
        public static void Register(string className, Func<string, object[], object> create, Func<string, string, object[], object> statics = null)
        {
            Classes[className] = (create, statics);
        }

        /// <summary>Java calling a method: a JavaSideObject runs it; a managed object runs its interface member registered with that name and signature.</summary>
        public static object Call(object target, string name, string signature, params object[] args)
        {
            switch (target)
            {
                case null:
                    throw new NullReferenceException($"Java method {name}{signature} called on null.");
                case JavaSideObject java:
                    return java.Invoke(name, signature, args);
            }
            foreach (var method in target.GetType().GetInterfaces().SelectMany(i => i.GetMethods()))
            {
                var register = method.GetCustomAttribute<RegisterAttribute>();
                if (register != null && register.Name == name && register.Signature == signature)
                {
                    var parameters = method.GetParameters();
                    return method.Invoke(target, parameters.Select((p, i) => ToPeer(args[i], p.ParameterType)).ToArray());
                }
            }
            throw new MissingMethodException(target.GetType().FullName, name + signature);
        }

        /// <summary>The managed object for a Java-side value, as the type the managed code expects (its peer, made once per value).</summary>
        public static T ToPeer<T>(object value)
        {
            return (T)ToPeer(value, typeof(T));
        }

        /// <summary>The Java-side value behind a managed object (the object itself when it is only managed).</summary>
        public static object ToJava(IJavaObject value)
        {
            return value == null ? null : JniRuntime.ToJava(value.Handle);
        }

        internal static object ToPeer(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value))
                return value;
            if (type.IsPrimitive)
                return Convert.ChangeType(value, type);
            return JniRuntime.GetObject(JniRuntime.ToHandle(value), type);
        }
    }

    /// <summary>Peer for a Java interface whose binding has no invoker class: calls go by the members' Register attributes.</summary>
    public class JniInterfaceProxy : DispatchProxy
    {
        internal IntPtr Handle;

        protected override object Invoke(MethodInfo targetMethod, object[] args)
        {
            switch (targetMethod.Name)
            {
                case "get_Handle":
                    return Handle;
                case "get_PeerReference":
                    return new JniObjectReference(Handle);
                case "Dispose":
                    return null;
            }
            var register = targetMethod.GetCustomAttribute<RegisterAttribute>() ?? throw new NotSupportedException(targetMethod.Name);
            var result = JavaSide.Call(JniRuntime.ToJava(Handle), register.Name, register.Signature,
                args.Select(a => a is IJavaObject j ? JniRuntime.ToJava(j.Handle) : a).ToArray());
            return targetMethod.ReturnType == typeof(void) ? null : JavaSide.ToPeer(result, targetMethod.ReturnType);
        }
    }

    static unsafe class JniRuntime
    {
        sealed class Entry
        {
            public object Java;
            public WeakReference<object> Peer;
        }

        sealed record JniClass(string Name);

        sealed record JniMethod(string Name, string Signature);

        static readonly object _lock = new object();
        static readonly Dictionary<IntPtr, Entry> _entries = new Dictionary<IntPtr, Entry>();
        static readonly Dictionary<object, IntPtr> _handles = new Dictionary<object, IntPtr>(ReferenceEqualityComparer.Instance);
        static readonly Dictionary<string, JniClass> _classes = new Dictionary<string, JniClass>();
        static long _next;

        static IntPtr Add(object java, object peer)
        {
            var handle = (IntPtr)(++_next);
            _entries[handle] = new Entry { Java = java, Peer = peer == null ? null : new WeakReference<object>(peer) };
            return handle;
        }

        static bool IsValue(object java)
        {
            return java is string || java.GetType().IsValueType;
        }

        /// <summary>A handle for a managed object that has no Java side of its own.</summary>
        internal static IntPtr NewPeer(object peer)
        {
            lock (_lock)
                return Add(null, peer);
        }

        internal static void Bind(IntPtr handle, object peer)
        {
            lock (_lock)
            {
                if (_entries.TryGetValue(handle, out var entry))
                    entry.Peer = new WeakReference<object>(peer);
                else
                    _entries[handle] = new Entry { Peer = new WeakReference<object>(peer) };
            }
        }

        internal static void Release(IntPtr handle)
        {
            lock (_lock)
            {
                if (_entries.Remove(handle, out var entry) && entry.Java != null)
                    _handles.Remove(entry.Java);
            }
        }

        /// <summary>Frees a handle of a string or boxed value; objects keep theirs.</summary>
        internal static void DeleteRef(IntPtr handle)
        {
            lock (_lock)
            {
                if (_entries.TryGetValue(handle, out var entry) && entry.Java != null && IsValue(entry.Java) && entry.Peer == null)
                    _entries.Remove(handle);
            }
        }

        internal static IntPtr ToHandle(object java)
        {
            if (java == null)
                return IntPtr.Zero;
            if (java is IJavaObject peer)
                return peer.Handle;
            lock (_lock)
            {
                if (IsValue(java))
                    return Add(java, null);
                if (!_handles.TryGetValue(java, out var handle))
                    _handles[java] = handle = Add(java, null);
                return handle;
            }
        }

        internal static object ToJava(IntPtr handle)
        {
            if (handle == IntPtr.Zero)
                return null;
            lock (_lock)
            {
                if (!_entries.TryGetValue(handle, out var entry))
                    throw new ArgumentException($"Invalid JNI handle 0x{handle:x}.");
                object peer = null;
                return entry.Java ?? (entry.Peer != null && entry.Peer.TryGetTarget(out peer) ? peer : null);
            }
        }

        internal static object GetObject(IntPtr handle, Type type)
        {
            if (handle == IntPtr.Zero)
                return null;
            object java;
            lock (_lock)
            {
                if (!_entries.TryGetValue(handle, out var entry))
                    throw new ArgumentException($"Invalid JNI handle 0x{handle:x}.");
                if (entry.Peer != null && entry.Peer.TryGetTarget(out var peer) && type.IsInstanceOfType(peer))
                    return peer;
                java = entry.Java;
            }
            if (java != null && type.IsInstanceOfType(java))
                return java;
            if (type == typeof(string))
                return java?.ToString();
            var peerType = type.IsAssignableFrom(typeof(Java.Lang.Object)) ? typeof(Java.Lang.Object) : type;
            if (peerType.IsInterface || peerType.IsAbstract)
            {
                peerType = peerType.Assembly.GetType(peerType.FullName + "Invoker");
                if (peerType == null && type.IsInterface)
                {
                    var proxy = (JniInterfaceProxy)DispatchProxy.Create(type, typeof(JniInterfaceProxy));
                    proxy.Handle = handle;
                    return proxy;
                }
            }
            return Activator.CreateInstance(peerType ?? type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
                new object[] { handle, JniHandleOwnership.DoNotTransfer }, null);
        }

        internal static IntPtr ClassHandle(string name)
        {
            JniClass jniClass;
            lock (_lock)
            {
                if (!_classes.TryGetValue(name, out jniClass))
                    _classes[name] = jniClass = new JniClass(name);
            }
            return ToHandle(jniClass);
        }

        internal static IntPtr MethodHandle(string name, string signature)
        {
            return ToHandle(new JniMethod(name, signature));
        }

        internal static string ClassName(IntPtr handle)
        {
            var java = ToJava(handle);
            return java switch
            {
                JavaSideObject j => j.ClassName,
                string => "java/lang/String",
                _ => java?.GetType().GetCustomAttribute<RegisterAttribute>()?.Name ?? "java/lang/Object",
            };
        }

        internal static bool IsInstanceOf(IntPtr handle, IntPtr classHandle)
        {
            var name = ((JniClass)ToJava(classHandle)).Name;
            var java = ToJava(handle);
            return java switch
            {
                null => false,
                JavaSideObject j => j.IsInstanceOf(name),
                _ => name == "java/lang/Object" || ClassName(handle) == name
                    || java.GetType().GetInterfaces().Any(i => i.GetCustomAttribute<RegisterAttribute>()?.Name == name),
            };
        }

        internal static IntPtr Create(string className, string signature, JValue* args)
        {
            if (!JavaSide.Classes.TryGetValue(className, out var javaClass))
                throw new NotSupportedException($"No Java-side stand-in registered for {className}.");
            return ToHandle(javaClass.Create(signature, Args(signature, args)));
        }

        internal static object Invoke(IntPtr self, string encodedMember, JValue* args)
        {
            var dot = encodedMember.IndexOf('.');
            var signature = encodedMember.Substring(dot + 1);
            return JavaSide.Call(ToJava(self), encodedMember.Substring(0, dot), signature, Args(signature, args));
        }

        internal static object Invoke(IntPtr self, IntPtr method, JValue* args)
        {
            var m = (JniMethod)ToJava(method);
            return JavaSide.Call(ToJava(self), m.Name, m.Signature, Args(m.Signature, args));
        }

        internal static object InvokeStatic(string className, string encodedMember, JValue* args)
        {
            var dot = encodedMember.IndexOf('.');
            var name = encodedMember.Substring(0, dot);
            var signature = encodedMember.Substring(dot + 1);
            if (!JavaSide.Classes.TryGetValue(className, out var javaClass) || javaClass.Statics == null)
                throw new NotSupportedException($"No Java-side stand-in registered for {className}.{name}.");
            return javaClass.Statics(name, signature, signature[0] == '(' ? Args(signature, args) : null);
        }

        /// <summary>Reads the arguments the signature declares from the JNI argument array.</summary>
        static object[] Args(string signature, JValue* args)
        {
            var list = new List<object>();
            for (int i = 1, n = 0; signature[i] != ')'; n++)
            {
                var kind = signature[i];
                while (signature[i] == '[')
                    i++;
                if (signature[i] == 'L')
                    i = signature.IndexOf(';', i);
                i++;
                list.Add(kind switch
                {
                    'L' or '[' => ToJava(args[n].L),
                    'Z' => args[n].Z,
                    'J' => args[n].J,
                    'F' => args[n].F,
                    'D' => args[n].D,
                    _ => args[n].I,
                });
            }
            return list.ToArray();
        }
    }
}
