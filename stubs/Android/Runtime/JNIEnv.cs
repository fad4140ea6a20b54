// Stand-in for Mono.Android: Android.Runtime.JNIEnv, the raw JNI calls of the generated bindings, served by the handle table (Java.Interop.JniRuntime).
using System;
using Java.Interop;

namespace Android.Runtime
{
    /// <summary>
    /// Answers the bindings' JNI calls in process, without a Java VM.
    /// </summary>
    public static unsafe class JNIEnv
    {
        public static bool IsInstanceOf(IntPtr obj, IntPtr clazz)
        {
            return JniRuntime.IsInstanceOf(obj, clazz);
        }

        public static string GetClassNameFromInstance(IntPtr obj)
        {
            return JniRuntime.ClassName(obj).Replace('/', '.');
        }

        public static IntPtr GetObjectClass(IntPtr obj)
        {
            return JniRuntime.ClassHandle(JniRuntime.ClassName(obj));
        }

        /// <summary>
        /// Returns the same handle, where Mono.Android makes a new global reference;
        /// DeleteGlobalRef likewise releases nothing.
        /// </summary>
        public static IntPtr NewGlobalRef(IntPtr obj)
        {
            return obj;
        }

        public static void DeleteGlobalRef(IntPtr obj)
        {
        }

        public static void DeleteLocalRef(IntPtr obj)
        {
            JniRuntime.DeleteRef(obj);
        }

        public static IntPtr GetMethodID(IntPtr kls, string name, string signature)
        {
            return JniRuntime.MethodHandle(name, signature);
        }

        public static void CallVoidMethod(IntPtr obj, IntPtr method)
        {
            JniRuntime.Invoke(obj, method, null);
        }

        public static void CallVoidMethod(IntPtr obj, IntPtr method, JValue* args)
        {
            JniRuntime.Invoke(obj, method, args);
        }

        public static IntPtr CallObjectMethod(IntPtr obj, IntPtr method)
        {
            return JniRuntime.ToHandle(JniRuntime.Invoke(obj, method, null));
        }

        public static IntPtr CallObjectMethod(IntPtr obj, IntPtr method, JValue* args)
        {
            return JniRuntime.ToHandle(JniRuntime.Invoke(obj, method, args));
        }

        public static string GetString(IntPtr value, JniHandleOwnership transfer)
        {
            var text = JniRuntime.ToJava(value)?.ToString();
            if (transfer != JniHandleOwnership.DoNotTransfer)
                JniRuntime.DeleteRef(value);
            return text;
        }

        public static IntPtr NewString(string text)
        {
            return JniRuntime.ToHandle(text);
        }

        public static IntPtr ToLocalJniHandle(IJavaObject value)
        {
            return value == null ? IntPtr.Zero : value.Handle;
        }

        public static Array GetArray(IntPtr array_ptr, JniHandleOwnership transfer, Type element_type)
        {
            if (!(JniRuntime.ToJava(array_ptr) is Array values))
                return null;
            var result = Array.CreateInstance(element_type, values.Length);
            for (var i = 0; i < values.Length; i++)
                result.SetValue(JavaSide.ToPeer(values.GetValue(i), element_type), i);
            return result;
        }

        /// <summary>Allocates the Java object of a managed class (its Java side, when one is registered).</summary>
        public static IntPtr StartCreateInstance(string jniClassName, string signature, params JValue[] constructorParameters)
        {
            if (!JavaSide.Classes.ContainsKey(jniClassName))
                return JniRuntime.NewPeer(null);
            fixed (JValue* args = constructorParameters)
                return JniRuntime.Create(jniClassName, signature, args);
        }

        /// <summary>
        /// Empty, unlike Mono.Android, where this runs the Java constructor; here
        /// StartCreateInstance already receives the constructor signature and arguments.
        /// </summary>
        public static void FinishCreateInstance(IntPtr instance, string signature, params JValue[] constructorParameters)
        {
        }
    }
}
