// Stand-in for Mono.Android: Java.Lang (Object, Enum, Throwable, Exception, Runnable, Class and reflection) as the head and the bindings use it.
using System;
using System.Linq;
using System.Reflection;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
    [Register("java/lang/Object", DoNotGenerateAcw = true)]
    public class Object : IJavaObject, IJavaPeerable
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("java/lang/Object", typeof(Object));
        IntPtr _handle;

        public Object()
        {
            _handle = JniRuntime.NewPeer(this);
        }

        public Object(IntPtr handle, JniHandleOwnership transfer)
        {
            if (handle != IntPtr.Zero)
                SetHandle(handle, transfer);
        }

        public IntPtr Handle => _handle;

        public JniObjectReference PeerReference => new JniObjectReference(_handle);

        public virtual JniPeerMembers JniPeerMembers => _members;

        protected virtual IntPtr ThresholdClass => JniPeerMembers.JniPeerType.PeerReference.Handle;

        protected virtual Type ThresholdType => JniPeerMembers.ManagedPeerType;

        protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
        {
            _handle = value;
            // The ownership argument is ignored in this stub, so no reference is converted or
            // released; Mono.Android's SetHandle uses it to make a global reference and release
            // the one passed in.
            JniRuntime.Bind(value, this);
        }

        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class
        {
            return (T)JniRuntime.GetObject(handle, typeof(T));
        }

        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class
        {
            return (T)JniRuntime.GetObject(handle, typeof(T));
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            JniRuntime.Release(_handle);
            _handle = IntPtr.Zero;
        }

        public override string ToString()
        {
            var java = _handle == IntPtr.Zero ? null : JniRuntime.ToJava(_handle);
            return java == null || java == this ? base.ToString() : java.ToString();
        }

        public static explicit operator double(Object value)
        {
            return Convert.ToDouble(JniRuntime.ToJava(value.Handle));
        }

        public static explicit operator string(Object value)
        {
            return value?.ToString();
        }

        public static implicit operator Object(float value)
        {
            return new Object(JniRuntime.ToHandle(value), JniHandleOwnership.TransferLocalRef);
        }
    }

    [Register("java/lang/Enum", DoNotGenerateAcw = true)]
    public abstract class Enum : Object
    {
        protected Enum(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("java/lang/Throwable", DoNotGenerateAcw = true)]
    public class Throwable : System.Exception, IJavaObject, IJavaPeerable
    {
        public Throwable()
        {
            Handle = JniRuntime.NewPeer(this);
        }

        public Throwable(string message) : base(message)
        {
            Handle = JniRuntime.NewPeer(this);
        }

        public IntPtr Handle { get; }

        public JniObjectReference PeerReference => new JniObjectReference(Handle);

        public void Dispose()
        {
            JniRuntime.Release(Handle);
        }
    }

    [Register("java/lang/Exception", DoNotGenerateAcw = true)]
    public class Exception : Throwable
    {
        public Exception()
        {
        }

        public Exception(string message) : base(message)
        {
        }
    }

    [Register("java/lang/Runnable", "", "Java.Lang.IRunnableInvoker")]
    public interface IRunnable : IJavaObject, IJavaPeerable
    {
        [Register("run", "()V", "GetRunHandler:Java.Lang.IRunnableInvoker")]
        void Run();
    }

    [Register("java/lang/Runnable", DoNotGenerateAcw = true)]
    public class Runnable : Object, IRunnable
    {
        readonly Action _handler;

        public Runnable(Action handler)
        {
            _handler = handler;
        }

        public void Run()
        {
            _handler?.Invoke();
        }
    }

    /// <summary>A Java class, here the managed type standing for it.</summary>
    [Register("java/lang/Class", DoNotGenerateAcw = true)]
    public sealed class Class : Object
    {
        readonly Type _type;

        Class(Type type)
        {
            _type = type;
        }

        public static Class FromType(Type type)
        {
            return new Class(type);
        }

        /// <summary>The method registered under the Java name on the type (a hidden Java method the stand-in exposes).</summary>
        public Reflect.Method GetMethod(string name, params Class[] parameterTypes)
        {
            // Methods are matched by their registered Java name and parameter count only, and
            // non-public methods are included; java.lang.Class.getMethod matches the exact
            // parameter types and finds only public methods.
            var method = _type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(m => m.GetCustomAttribute<RegisterAttribute>()?.Name == name && m.GetParameters().Length == parameterTypes.Length);
            return method == null ? throw new NoSuchMethodException(name) : new Reflect.Method(method);
        }
    }

    [Register("java/lang/NoSuchMethodException", DoNotGenerateAcw = true)]
    public class NoSuchMethodException : Exception
    {
        public NoSuchMethodException(string message) : base(message)
        {
        }
    }
}

namespace Java.Lang.Reflect
{
    [Register("java/lang/reflect/Method", DoNotGenerateAcw = true)]
    public sealed class Method : Java.Lang.Object
    {
        readonly MethodInfo _method;

        internal Method(MethodInfo method)
        {
            _method = method;
        }

        public Java.Lang.Object Invoke(Java.Lang.Object receiver, params Java.Lang.Object[] args)
        {
            var result = _method.Invoke(receiver, args.Select(a => JavaSide.ToJava(a)).ToArray());
            return result == null ? null : JavaSide.ToPeer<Java.Lang.Object>(result);
        }
    }
}
