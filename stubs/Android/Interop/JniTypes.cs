// Stand-in for Mono.Android / Java.Interop: the JNI value types and peer-member tables the generated bindings call; calls go to the handle table (JniRuntime).
using System;
using System.Runtime.InteropServices;

namespace Android.Runtime
{
    /// <summary>One JNI argument; the signature says which field is read.</summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct JValue
    {
        [FieldOffset(0)] internal bool Z;
        [FieldOffset(0)] internal int I;
        [FieldOffset(0)] internal long J;
        [FieldOffset(0)] internal float F;
        [FieldOffset(0)] internal double D;
        [FieldOffset(0)] internal IntPtr L;

        /// <summary>
        /// This stub has constructors only for IntPtr, long, bool and double, while Mono.Android's
        /// JValue also takes int, float and the other Java primitives.
        /// </summary>
        public JValue(IntPtr value) : this() { L = value; }

        public JValue(long value) : this() { J = value; }

        public JValue(bool value) : this() { Z = value; }

        public JValue(double value) : this() { D = value; }
    }
}

namespace Java.Interop
{
    using Android.Runtime;

    [StructLayout(LayoutKind.Explicit)]
    public struct JniArgumentValue
    {
        [FieldOffset(0)] internal JValue V;

        public JniArgumentValue(IntPtr value) : this() { V = new JValue(value); }

        public JniArgumentValue(bool value) : this() { V = new JValue(value); }

        public JniArgumentValue(double value) : this() { V = new JValue(value); }
    }

    public struct JniObjectReference
    {
        public JniObjectReference(IntPtr handle)
        {
            Handle = handle;
        }

        public IntPtr Handle { get; }
    }

    public interface IJavaPeerable
    {
        JniObjectReference PeerReference { get; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method)]
    public sealed class JavaTypeParametersAttribute : Attribute
    {
        /// <summary>
        /// The type parameters are dropped in this stub, unlike Java.Interop's attribute, which
        /// keeps them in its TypeParameters property.
        /// </summary>
        public JavaTypeParametersAttribute(string[] typeParameters)
        {
        }
    }

    public sealed class JniType
    {
        internal JniType(string name)
        {
            PeerReference = new JniObjectReference(JniRuntime.ClassHandle(name));
        }

        public JniObjectReference PeerReference { get; }
    }

    public class JniPeerMembers
    {
        public JniPeerMembers(string jniPeerTypeName, Type managedPeerType)
        {
            JniPeerTypeName = jniPeerTypeName;
            ManagedPeerType = managedPeerType;
            JniPeerType = new JniType(jniPeerTypeName);
            InstanceMethods = new JniInstanceMethods(this);
            StaticMethods = new JniStaticMethods(this);
            StaticFields = new JniStaticFields(this);
        }

        public string JniPeerTypeName { get; }

        public Type ManagedPeerType { get; }

        public JniType JniPeerType { get; }

        public JniInstanceMethods InstanceMethods { get; }

        public JniStaticMethods StaticMethods { get; }

        public JniStaticFields StaticFields { get; }
    }

    public sealed unsafe class JniInstanceMethods
    {
        readonly JniPeerMembers _members;

        internal JniInstanceMethods(JniPeerMembers members)
        {
            _members = members;
        }

        public JniObjectReference StartCreateInstance(string constructorSignature, Type declaringType, JniArgumentValue* parameters)
        {
            return new JniObjectReference(JniRuntime.Create(_members.JniPeerTypeName, constructorSignature, (JValue*)parameters));
        }

        /// <summary>
        /// An empty body in this stub, since StartCreateInstance already builds the whole instance
        /// here; in Java.Interop this call runs the constructor on the allocated instance when the
        /// managed type is a subclass.
        /// </summary>
        public void FinishCreateInstance(string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters)
        {
        }

        public void InvokeVirtualVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
        {
            JniRuntime.Invoke(self.PeerReference.Handle, encodedMember, (JValue*)parameters);
        }

        public JniObjectReference InvokeVirtualObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
        {
            return new JniObjectReference(JniRuntime.ToHandle(JniRuntime.Invoke(self.PeerReference.Handle, encodedMember, (JValue*)parameters)));
        }

        public bool InvokeVirtualBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
        {
            return Convert.ToBoolean(JniRuntime.Invoke(self.PeerReference.Handle, encodedMember, (JValue*)parameters));
        }

        public double InvokeVirtualDoubleMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
        {
            return Convert.ToDouble(JniRuntime.Invoke(self.PeerReference.Handle, encodedMember, (JValue*)parameters));
        }
    }

    public sealed unsafe class JniStaticMethods
    {
        readonly JniPeerMembers _members;

        internal JniStaticMethods(JniPeerMembers members)
        {
            _members = members;
        }

        public JniObjectReference InvokeObjectMethod(string encodedMember, JniArgumentValue* parameters)
        {
            return new JniObjectReference(JniRuntime.ToHandle(JniRuntime.InvokeStatic(_members.JniPeerTypeName, encodedMember, (JValue*)parameters)));
        }
    }

    public sealed class JniStaticFields
    {
        readonly JniPeerMembers _members;

        internal JniStaticFields(JniPeerMembers members)
        {
            _members = members;
        }

        public unsafe JniObjectReference GetObjectValue(string encodedMember)
        {
            return new JniObjectReference(JniRuntime.ToHandle(JniRuntime.InvokeStatic(_members.JniPeerTypeName, encodedMember, null)));
        }
    }
}
