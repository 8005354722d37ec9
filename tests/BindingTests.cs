/*
 * Checks how the binding classes for the beacon SDK's Java Utils and Utils$Proximity map onto Java
 * objects through the JNI layer: the order and identity of the Proximity constants, the Java
 * objects that Utils and a C# subclass get, and which C# type wraps a Java handle that has no
 * wrapper yet.
 */
using System;
using Android.Runtime;
using EstimoteSdk;
using Xunit;

public class BindingTests
{
    [Fact]
    public void ProximityConstantsWrapTheJavaSidesObjectsInItsOrder()
    {
        var values = Utils.Proximity.Values();

        Assert.Equal(new[] { "IMMEDIATE", "NEAR", "FAR", "UNKNOWN" }, Array.ConvertAll(values, p => p.ToString()));
        Assert.Equal(new[] { Utils.Proximity.Immediate, Utils.Proximity.Near, Utils.Proximity.Far, Utils.Proximity.Unknown }, values);
        // Same shows the array holds the cached constant wrappers, not new ones.
        Assert.Same(Utils.Proximity.Near, values[1]);
    }

    class OwnUtils : Utils
    {
    }

    [Fact]
    public void UtilsAndItsSubclassesGetJavaObjectsOfTheirOwn()
    {
        var utils = new Utils();
        var own = new OwnUtils();

        Assert.Equal("com.estimote.sdk.Utils", JNIEnv.GetClassNameFromInstance(utils.Handle));
        // The subclass has no Java class of its own, so its object is still a
        // com.estimote.sdk.Utils; GetObject must hand back the same C# instance for each handle.
        Assert.Equal("com.estimote.sdk.Utils", JNIEnv.GetClassNameFromInstance(own.Handle));
        Assert.Same(utils, Java.Lang.Object.GetObject<Utils>(utils.Handle, JniHandleOwnership.DoNotTransfer));
        Assert.Same(own, Java.Lang.Object.GetObject<Utils>(own.Handle, JniHandleOwnership.DoNotTransfer));
    }

    [Fact]
    public void TypeRegistrationsPickTheBindingOfAJavaClass()
    {
        // Without its wrapper, the Java constant is wrapped anew through the type map.
        Utils.Proximity.Far.Dispose();
        var proximityClass = JNIEnv.FindClass("com/estimote/sdk/Utils$Proximity");
        var far = JNIEnv.GetStaticObjectField(proximityClass, JNIEnv.GetStaticFieldID(proximityClass, "FAR", "Lcom/estimote/sdk/Utils$Proximity;"));

        Assert.IsType<Utils.Proximity>(Java.Lang.Object.GetObject<Java.Lang.Object>(far, JniHandleOwnership.TransferLocalRef));
        // The type map turns a Utils$Proximity handle into Utils.Proximity, while the class
        // object, with no more specific binding registered, comes back as plain Java.Lang.Object.
        Assert.IsType<Java.Lang.Object>(Java.Lang.Object.GetObject<Java.Lang.Object>(proximityClass, JniHandleOwnership.DoNotTransfer));
    }
}
