// Stand-in for the Java types of Android's runtime (Mono.Android): the wrappers of Java-side
// objects that Runtime.cs's reference table holds, and the type map of the bindings.
using System;
using System.Collections.Generic;
using System.Reflection;
using Android.Runtime;

namespace Java.Lang
{
    public class Object : IJavaObject
    {
        // The wrapper made for each Java-side object, so that it is found again.
        static readonly Dictionary<object, Object> peers = new Dictionary<object, Object>(ReferenceEqualityComparer.Instance);

        public Object(IntPtr handle, JniHandleOwnership transfer)
        {
            SetHandle(handle, transfer);
        }

        public IntPtr Handle { get; private set; }

        protected virtual IntPtr ThresholdClass
        {
            get { return IntPtr.Zero; }
        }

        protected virtual Type ThresholdType
        {
            get { return typeof(Object); }
        }

        protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
        {
            if (value == IntPtr.Zero)
                return;
            Handle = JNIEnv.NewGlobalRef(value);
            if (transfer == JniHandleOwnership.TransferLocalRef)
                JNIEnv.DeleteLocalRef(value);
            peers[JNIEnv.Target(Handle)] = this;
        }

        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
        {
            return (T)GetObject(handle, transfer, typeof(T));
        }

        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
        {
            return GetObject<T>(handle, transfer);
        }

        internal static IJavaObject GetObject(IntPtr handle, JniHandleOwnership transfer, Type type)
        {
            if (peers.TryGetValue(JNIEnv.Target(handle), out var peer))
            {
                if (transfer == JniHandleOwnership.TransferLocalRef)
                    JNIEnv.DeleteLocalRef(handle);
                return peer;
            }
            var mapped = Java.Interop.TypeManager.GetJavaToManagedType(JNIEnv.JavaName(JNIEnv.Target(handle)));
            if (mapped == null || !type.IsAssignableFrom(mapped))
                mapped = type;
            var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            return (IJavaObject)Activator.CreateInstance(mapped, flags, null, new object[] { handle, transfer }, null);
        }

        public override string ToString()
        {
            return JNIEnv.Target(Handle).ToString();
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (Handle == IntPtr.Zero)
                return;
            peers.Remove(JNIEnv.Target(Handle));
            JNIEnv.DeleteGlobalRef(Handle);
            Handle = IntPtr.Zero;
        }

        public static implicit operator Object(int value)
        {
            return new Integer(value);
        }
    }

    public abstract class Enum : Object
    {
        protected Enum(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }
    }

    public sealed class Integer : Object
    {
        public Integer(int value) : base(JNIEnv.NewRef(value), JniHandleOwnership.TransferLocalRef)
        {
        }

        public int IntValue()
        {
            return (int)JNIEnv.Target(Handle);
        }
    }

    public class Exception : System.Exception, IJavaObject
    {
        /// <summary>
        /// The handle is kept as given, and the wrapper is not entered in the peer table; Android's
        /// binding takes a global reference and registers the wrapper.
        /// </summary>
        public Exception(IntPtr handle, JniHandleOwnership transfer)
        {
            Handle = handle;
        }

        public IntPtr Handle { get; }

        protected virtual IntPtr ThresholdClass
        {
            get { return IntPtr.Zero; }
        }

        protected virtual Type ThresholdType
        {
            get { return typeof(Exception); }
        }

        /// <summary>
        /// Does nothing, so the handle stays in the reference table; Android's binding releases it.
        /// </summary>
        public void Dispose()
        {
        }
    }
}

namespace Java.Interop
{
    public static class TypeManager
    {
        static readonly Dictionary<string, Converter<string, Type>> packageLookups = new Dictionary<string, Converter<string, Type>>();
        static bool registered;

        public static void RegisterPackages(string[] packages, Converter<string, Type>[] lookups)
        {
            for (int i = 0; i < packages.Length; i++)
                packageLookups[packages[i]] = lookups[i];
        }

        // Entries read "java/Name:Managed.Name"; the answer is the managed name in Type.GetType's form.
        public static string LookupTypeMapping(string[] mappings, string javaType)
        {
            var entry = Array.Find(mappings, m => m.StartsWith(javaType + ":", StringComparison.Ordinal));
            return entry?.Substring(javaType.Length + 1).Replace('/', '+');
        }

        internal static Type GetJavaToManagedType(string javaType)
        {
            if (!registered)
            {
                registered = true;
                foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
                    assembly.GetType("Java.Interop.__TypeRegistrations")?.GetMethod("RegisterPackages")?.Invoke(null, null);
            }
            int slash = javaType.LastIndexOf('/');
            return slash > 0 && packageLookups.TryGetValue(javaType.Substring(0, slash), out var lookup) ? lookup(javaType) : null;
        }
    }
}

namespace Java.Util.Concurrent
{
    public sealed class TimeUnit
    {
        public static readonly TimeUnit Seconds = new TimeUnit(1000);

        readonly long millis;

        TimeUnit(long millis)
        {
            this.millis = millis;
        }

        public long ToMillis(long duration)
        {
            return duration * millis;
        }
    }
}
