// Stand-in for Android's runtime (Mono.Android) and its JNI: no Java VM runs here, so a table
// of references names the Java-side objects, and the Java-side classes are the plain classes
// of this assembly whose namespace and name give the JNI name (com.estimote.sdk.Utils+Proximity
// for com/estimote/sdk/Utils$Proximity).
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = false)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name)
        {
            Name = name;
        }

        /// <summary>
        /// The signature and connector are dropped; Android's attribute keeps them as properties.
        /// </summary>
        public RegisterAttribute(string name, string signature, string connector) : this(name)
        {
        }

        public string Name { get; }

        public bool DoNotGenerateAcw { get; set; }
    }

    public interface IJavaObject : IDisposable
    {
        IntPtr Handle { get; }
    }

    public enum JniHandleOwnership
    {
        DoNotTransfer,
        TransferLocalRef,
    }

    public static class JNIEnv
    {
        static readonly Dictionary<IntPtr, object> references = new Dictionary<IntPtr, object>();
        static long lastReference;

        internal static IntPtr NewRef(object target)
        {
            var handle = new IntPtr(++lastReference);
            references[handle] = target;
            return handle;
        }

        internal static object Target(IntPtr handle)
        {
            return references[handle];
        }

        // The JNI name of a Java-side object's class, such as com/estimote/sdk/Utils$Proximity.
        internal static string JavaName(object target)
        {
            return target is Type ? "java/lang/Class" : target.GetType().FullName.Replace('.', '/').Replace('+', '$');
        }

        public static IntPtr FindClass(string name)
        {
            var type = typeof(JNIEnv).Assembly.GetType(name.Replace('/', '.').Replace('$', '+'));
            if (type == null)
                throw new TypeLoadException("java.lang.NoClassDefFoundError: " + name);
            return NewRef(type);
        }

        public static IntPtr FindClass(string name, ref IntPtr cachedRef)
        {
            if (cachedRef == IntPtr.Zero)
                cachedRef = FindClass(name);
            return cachedRef;
        }

        /// <summary>
        /// The signature is ignored: a constructor is the type's first one and a method is found by
        /// name alone, whereas JNI resolves both by name and signature, so an overloaded name makes
        /// GetMethod throw here.
        /// </summary>
        public static IntPtr GetMethodID(IntPtr klass, string name, string signature)
        {
            var type = (Type)Target(klass);
            MemberInfo member = name == "<init>" ? type.GetConstructors()[0] : type.GetMethod(name);
            return NewRef(member ?? throw new MissingMethodException(type.FullName, name));
        }

        public static IntPtr GetStaticMethodID(IntPtr klass, string name, string signature)
        {
            return GetMethodID(klass, name, signature);
        }

        public static IntPtr GetStaticFieldID(IntPtr klass, string name, string signature)
        {
            var type = (Type)Target(klass);
            return NewRef(type.GetField(name) ?? throw new MissingFieldException(type.FullName, name));
        }

        public static IntPtr GetStaticObjectField(IntPtr klass, IntPtr fieldID)
        {
            return NewRef(((FieldInfo)Target(fieldID)).GetValue(null));
        }

        public static IntPtr CallStaticObjectMethod(IntPtr klass, IntPtr methodID)
        {
            return NewRef(((MethodInfo)Target(methodID)).Invoke(null, null));
        }

        public static void CallVoidMethod(IntPtr instance, IntPtr methodID)
        {
            ((MethodInfo)Target(methodID)).Invoke(Target(instance), null);
        }

        // Start allocates the Java object and Finish runs its constructor, as JNI's AllocObject
        // and CallNonvirtualVoidMethod do.
        public static IntPtr StartCreateInstance(IntPtr klass, IntPtr constructorId)
        {
            return NewRef(RuntimeHelpers.GetUninitializedObject((Type)Target(klass)));
        }

        public static void FinishCreateInstance(IntPtr instance, IntPtr klass, IntPtr constructorId)
        {
            ((ConstructorInfo)Target(constructorId)).Invoke(Target(instance), null);
        }

        public static IntPtr StartCreateInstance(string jniClassName, string signature)
        {
            return StartCreateInstance(FindClass(jniClassName), IntPtr.Zero);
        }

        // A managed subclass gets a peer of the nearest Java class that it derives from.
        public static IntPtr StartCreateInstance(Type type, string signature)
        {
            var register = type.GetCustomAttribute<RegisterAttribute>();
            return register == null ? StartCreateInstance(type.BaseType, signature) : StartCreateInstance(register.Name, signature);
        }

        public static void FinishCreateInstance(IntPtr instance, string signature)
        {
            Target(instance).GetType().GetConstructors()[0].Invoke(Target(instance), null);
        }

        public static Array GetArray(IntPtr array, JniHandleOwnership transfer, Type elementType)
        {
            var elements = (Array)Target(array);
            var result = Array.CreateInstance(elementType, elements.Length);
            for (int i = 0; i < elements.Length; i++)
                result.SetValue(Java.Lang.Object.GetObject(NewRef(elements.GetValue(i)), JniHandleOwnership.TransferLocalRef, elementType), i);
            if (transfer == JniHandleOwnership.TransferLocalRef)
                DeleteLocalRef(array);
            return result;
        }

        public static bool IsInstanceOf(IntPtr instance, IntPtr klass)
        {
            return ((Type)Target(klass)).IsInstanceOfType(Target(instance));
        }

        public static string GetClassNameFromInstance(IntPtr instance)
        {
            return JavaName(Target(instance)).Replace('/', '.');
        }

        public static IntPtr GetObjectClass(IntPtr instance)
        {
            return NewRef(Target(instance).GetType());
        }

        public static IntPtr NewGlobalRef(IntPtr handle)
        {
            return NewRef(Target(handle));
        }

        public static void DeleteGlobalRef(IntPtr handle)
        {
            references.Remove(handle);
        }

        public static void DeleteLocalRef(IntPtr handle)
        {
            references.Remove(handle);
        }
    }

    public static class JNINativeWrapper
    {
        /// <summary>
        /// Returns a delegate that calls the given one without any wrapping; Android's version
        /// wraps it so that exceptions thrown inside it are caught at the Java boundary.
        /// </summary>
        public static Delegate CreateDelegate(Delegate dlg)
        {
            return Delegate.CreateDelegate(dlg.GetType(), dlg, "Invoke");
        }
    }

    public static class ResourceIdManager
    {
        // On a phone this adjusts library resource ids to the app's; the app's ids here are final.
        public static void UpdateIdValues()
        {
        }
    }
}
