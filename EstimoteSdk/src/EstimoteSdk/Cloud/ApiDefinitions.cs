/*
 * Declares .NET bindings for two Java interfaces: a cloud callback that receives either a success
 * value or an EstimoteServerException, and a beacon connection property that reports whether it is
 * available, its minimum supported app version and its value. Each member's Register attribute
 * pairs a Java method name and JNI signature with a handler name on the invoker type named in the
 * attribute, which the runtime uses to route calls between Java and .NET. Success and Get both
 * take or return a plain Java.Lang.Object, because the Java type parameter appears as
 * java/lang/Object in the signature, so callers must cast to the concrete type themselves.
 */
using System;
using Android.Runtime;

namespace EstimoteSdk.Cloud {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.estimote.sdk.cloud']/interface[@name='CloudCallback']"
	[global::Android.Runtime.Register ("com/estimote/sdk/cloud/CloudCallback", "", "EstimoteSdk.Cloud.ICloudCallbackInvoker")]
	public interface ICloudCallback : global::Android.Runtime.IJavaObject, IDisposable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.estimote.sdk.cloud']/interface[@name='CloudCallback']/method[@name='failure' and count(parameter)=1 and parameter[1][@type='com.estimote.sdk.exception.EstimoteServerException']]"
		[global::Android.Runtime.Register ("failure", "(Lcom/estimote/sdk/exception/EstimoteServerException;)V", "GetFailure_Lcom_estimote_sdk_exception_EstimoteServerException_Handler:EstimoteSdk.Cloud.ICloudCallbackInvoker, Estimotes.Xamarin.Android")]
		void Failure (EstimoteSdk.Exception.EstimoteServerException exception);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.estimote.sdk.cloud']/interface[@name='CloudCallback']/method[@name='success' and count(parameter)=1 and parameter[1][@type='T']]"
		[global::Android.Runtime.Register ("success", "(Ljava/lang/Object;)V", "GetSuccess_Ljava_lang_Object_Handler:EstimoteSdk.Cloud.ICloudCallbackInvoker, Estimotes.Xamarin.Android")]
		void Success (global::Java.Lang.Object x0);
	}

}

namespace EstimoteSdk.Connection {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.estimote.sdk.connection']/interface[@name='BeaconConnection.Property']"
	[global::Android.Runtime.Register ("com/estimote/sdk/connection/BeaconConnection$Property", "", "EstimoteSdk.Connection.IPropertyInvoker")]
	public interface IProperty : global::Android.Runtime.IJavaObject, IDisposable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.estimote.sdk.connection']/interface[@name='BeaconConnection.Property']/method[@name='isAvailable' and count(parameter)=0]"
		bool IsAvailable {
			// The attribute is on the getter rather than the property because the Java side
			// exposes it as the method isAvailable, and "()Z" marks a Java boolean return.
			[global::Android.Runtime.Register ("isAvailable", "()Z", "GetIsAvailableHandler:EstimoteSdk.Connection.IPropertyInvoker, Estimotes.Xamarin.Android")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.estimote.sdk.connection']/interface[@name='BeaconConnection.Property']/method[@name='getMinimumSupportedAppVersion' and count(parameter)=0]"
		string MinimumSupportedAppVersion {
			// "()Ljava/lang/String;" returns a Java String, which the binding surfaces as a .NET
			// string through the getter bound to getMinimumSupportedAppVersion.
			[global::Android.Runtime.Register ("getMinimumSupportedAppVersion", "()Ljava/lang/String;", "GetGetMinimumSupportedAppVersionHandler:EstimoteSdk.Connection.IPropertyInvoker, Estimotes.Xamarin.Android")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.estimote.sdk.connection']/interface[@name='BeaconConnection.Property']/method[@name='get' and count(parameter)=0]"
		[global::Android.Runtime.Register ("get", "()Ljava/lang/Object;", "GetGetHandler:EstimoteSdk.Connection.IPropertyInvoker, Estimotes.Xamarin.Android")]
		Java.Lang.Object Get ();
	}

}
