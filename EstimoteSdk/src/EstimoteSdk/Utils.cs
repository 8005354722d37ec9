/*
 * Binds the Java class com.estimote.sdk.Utils for .NET, with three nested types: a Proximity enum
 * wrapper, a RestartCompletedListener interface, and two types that bridge that interface in each
 * direction. The invoker lets .NET code call a listener object that lives in Java, while the
 * implementor is a Java-side listener whose callback raises a .NET EventHandler. JNI class
 * references, method IDs and field IDs are looked up on first use and cached in static or instance
 * IntPtr fields, so later calls skip the lookup. Proximity constants are never built in .NET; each
 * one is read from a Java static field or from the values() array.
 */
using System;
using Android.Runtime;

namespace EstimoteSdk {
	/// <summary>
	/// DoNotGenerateAcw=true means no Java callable wrapper is produced for this type, since the
	/// Java class com/estimote/sdk/Utils already exists.
	/// </summary>
	[global::Android.Runtime.Register("com/estimote/sdk/Utils", DoNotGenerateAcw=true)]
	public class Utils : global::Java.Lang.Object {

		/// <summary>
		/// Stays IntPtr.Zero until class_ref is first read, then holds the class reference that
		/// FindClass stores through the ref argument.
		/// </summary>
		internal static IntPtr java_class_handle;
		private static IntPtr id_ctor;
		private static IntPtr id_computeAccuracy_Lcom_estimote_sdk_Beacon_;
		private static IntPtr id_computeAccuracy_Lcom_estimote_sdk_eddystone_Eddystone_;
		private static IntPtr id_computeProximity_Lcom_estimote_sdk_Beacon_;
		private static IntPtr id_computeProximity_Lcom_estimote_sdk_Nearable_;
		private static IntPtr id_computeProximity_Lcom_estimote_sdk_eddystone_Eddystone_;
		private static IntPtr id_isBeaconInRegion_Lcom_estimote_sdk_Beacon_Lcom_estimote_sdk_Region_;
		private static IntPtr id_normalizeProximityUUID_Ljava_lang_String_;
		private static IntPtr id_parseInt_Ljava_lang_String_;
		private static IntPtr id_proximityFromAccuracy_D;
		private static IntPtr id_restartBluetooth_Landroid_content_Context_Lcom_estimote_sdk_Utils_RestartCompletedListener_;

		/// <summary>
		/// Passing java_class_handle by ref lets FindClass resolve the class once and return the
		/// cached handle on every later read.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/estimote/sdk/Utils", ref java_class_handle);
			}
		}

		/// <summary>
		/// Tells the base Java.Lang.Object which Java class and which .NET type this wrapper binds
		/// to.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Utils); }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java instance that already exists; transfer says whether
		/// the wrapper takes ownership of the passed reference.
		/// </summary>
		protected Utils (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register (".ctor", "()V", "")]
		public Utils () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means a Java object is already attached, for example when the
			// instance came from the Java side, so no second Java object is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// For a .NET subclass, the Java object must be an instance of that subclass's own
				// Java peer, so it is created from GetType() with "()V" rather than from the Utils
				// constructor ID.
				if (GetType () != typeof (Utils)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}
				// The constructor ID is resolved only on the first plain Utils construction and
				// reused afterwards.
				if (id_ctor == IntPtr.Zero) {
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				}
				// StartCreateInstance returns a local reference that SetHandle takes over via
				// TransferLocalRef; FinishCreateInstance then runs the Java constructor on that
				// handle.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// Wraps the Java enum Utils$Proximity; the internal constructor means instances come only
		/// from Values or the four static properties.
		/// </summary>
		[global::Android.Runtime.Register("com/estimote/sdk/Utils$Proximity", DoNotGenerateAcw=true)]
		public sealed class Proximity : global::Java.Lang.Enum {
			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/estimote/sdk/Utils$Proximity", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (global::EstimoteSdk.Utils.Proximity); }
			}

			internal Proximity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.estimote.sdk']/class[@name='Utils']/class[@name='Utils.Proximity']/method[@name='values' and count(parameter)=0]"
			[global::Android.Runtime.Register("values", "()[Lcom/estimote/sdk/Utils$Proximity;", "")]
			public static global::EstimoteSdk.Utils.Proximity[] Values ()
			{
				// The static method ID for values() is resolved once and cached in id_values.
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/estimote/sdk/Utils$Proximity;");
				try {
					// The Java array comes back as a local reference, which GetArray takes over
					// and converts into a .NET array of Proximity wrappers.
					return (global::EstimoteSdk.Utils.Proximity[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::EstimoteSdk.Utils.Proximity));
				} finally {
				}
			}

			static IntPtr id_values;

			static IntPtr id_valueOf_Ljava_lang_String_;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.estimote.sdk']/class[@name='Utils']/class[@name='Utils.Proximity']/field[@name='FAR']"
			[global::Android.Runtime.Register ("FAR")]
			public static global::EstimoteSdk.Utils.Proximity Far {
				get {
					// The field ID is cached, but the static field is read from Java again on each
					// access and its local reference is handed to GetObject.
					if (FAR_jfieldId == IntPtr.Zero)
						FAR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FAR", "Lcom/estimote/sdk/Utils$Proximity;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, FAR_jfieldId);
					return global::Java.Lang.Object.GetObject<global::EstimoteSdk.Utils.Proximity> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}
			static IntPtr FAR_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.estimote.sdk']/class[@name='Utils']/class[@name='Utils.Proximity']/field[@name='IMMEDIATE']"
			[global::Android.Runtime.Register ("IMMEDIATE")]
			public static global::EstimoteSdk.Utils.Proximity Immediate {
				get {
					// Same pattern as Far: cached field ID, fresh read of the IMMEDIATE static
					// field on every access.
					if (IMMEDIATE_jfieldId == IntPtr.Zero)
						IMMEDIATE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "IMMEDIATE", "Lcom/estimote/sdk/Utils$Proximity;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, IMMEDIATE_jfieldId);
					return global::Java.Lang.Object.GetObject<global::EstimoteSdk.Utils.Proximity> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}
			static IntPtr IMMEDIATE_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.estimote.sdk']/class[@name='Utils']/class[@name='Utils.Proximity']/field[@name='NEAR']"
			[global::Android.Runtime.Register ("NEAR")]
			public static global::EstimoteSdk.Utils.Proximity Near {
				get {
					// Same pattern as Far, applied to the NEAR field.
					if (NEAR_jfieldId == IntPtr.Zero)
						NEAR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NEAR", "Lcom/estimote/sdk/Utils$Proximity;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, NEAR_jfieldId);
					return global::Java.Lang.Object.GetObject<global::EstimoteSdk.Utils.Proximity> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}
			static IntPtr NEAR_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.estimote.sdk']/class[@name='Utils']/class[@name='Utils.Proximity']/field[@name='UNKNOWN']"
			[global::Android.Runtime.Register ("UNKNOWN")]
			public static global::EstimoteSdk.Utils.Proximity Unknown {
				get {
					// Same pattern as Far, applied to the UNKNOWN field.
					if (UNKNOWN_jfieldId == IntPtr.Zero)
						UNKNOWN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "UNKNOWN", "Lcom/estimote/sdk/Utils$Proximity;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, UNKNOWN_jfieldId);
					return global::Java.Lang.Object.GetObject<global::EstimoteSdk.Utils.Proximity> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}
			static IntPtr UNKNOWN_jfieldId;

		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.estimote.sdk']/class[@name='Utils']/interface[@name='Utils.RestartCompletedListener']"
		[global::Android.Runtime.Register ("com/estimote/sdk/Utils$RestartCompletedListener", "", "EstimoteSdk.Utils/IRestartCompletedListenerInvoker")]
		public interface IRestartCompletedListener : global::Android.Runtime.IJavaObject, IDisposable {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.estimote.sdk']/class[@name='Utils']/interface[@name='Utils.RestartCompletedListener']/method[@name='onRestartCompleted' and count(parameter)=0]"
			[global::Android.Runtime.Register ("onRestartCompleted", "()V", "GetOnRestartCompletedHandler:EstimoteSdk.Utils/IRestartCompletedListenerInvoker, Estimotes.Xamarin.Android")]
			void OnRestartCompleted ();

		}

		/// <summary>
		/// Wraps a Java object that implements RestartCompletedListener, so .NET code can call
		/// onRestartCompleted on it through the interface.
		/// </summary>
		[global::Android.Runtime.Register ("com/estimote/sdk/Utils$RestartCompletedListener", DoNotGenerateAcw=true)]
		internal class IRestartCompletedListenerInvoker : global::Java.Lang.Object, IRestartCompletedListener {

			/// <summary>
			/// Resolved once when the type is initialized and used only by Validate to check the
			/// runtime class of incoming handles.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/estimote/sdk/Utils$RestartCompletedListener");
			IntPtr class_ref;

			public static IRestartCompletedListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IRestartCompletedListener> (handle, transfer);
			}

			static IntPtr Validate (IntPtr handle)
			{
				// Validate runs inside the base-constructor argument, so a handle of the wrong
				// Java class throws InvalidCastException before any wrapper exists; the message
				// names the actual Java class.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
								JNIEnv.GetClassNameFromInstance (handle), "com.estimote.sdk.Utils.RestartCompletedListener"));
				return handle;
			}

			/// <summary>
			/// Releases this instance's global class reference before base disposal; zeroing it
			/// keeps a repeated Dispose from deleting the same reference twice.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			protected override IntPtr ThresholdClass {
				get { return this.class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (IRestartCompletedListenerInvoker); }
			}

			/// <summary>
			/// Kept per instance because it is resolved against this instance's own class_ref, not
			/// a shared static class.
			/// </summary>
			IntPtr id_onRestartCompleted;
			public IRestartCompletedListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass yields a local reference that is valid only in the current JNI
				// frame, so it is promoted to a global reference and the local one is deleted.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Holds one delegate that is created on first request and handed out on every later
			/// request.
			/// </summary>
			static Delegate cb_onRestartCompleted;
			#pragma warning disable 0169
			/// <summary>
			/// This is the handler named in the Register attribute on
			/// IRestartCompletedListener.OnRestartCompleted; the runtime calls it to get the native
			/// entry point for Java's onRestartCompleted.
			/// </summary>
			static Delegate GetOnRestartCompletedHandler ()
			{
				if (cb_onRestartCompleted == null)
					cb_onRestartCompleted = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnRestartCompleted);
				return cb_onRestartCompleted;
			}

			/// <summary>
			/// When Java calls onRestartCompleted on a .NET-implemented listener, the existing .NET
			/// object for native__this is looked up with DoNotTransfer, so it does not take over
			/// the caller's reference, and the call is forwarded to it.
			/// </summary>
			static void n_OnRestartCompleted (IntPtr jnienv, IntPtr native__this)
			{
				global::EstimoteSdk.Utils.IRestartCompletedListener __this = global::Java.Lang.Object.GetObject<global::EstimoteSdk.Utils.IRestartCompletedListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.OnRestartCompleted ();
			}
			#pragma warning restore 0169

			/// <summary>
			/// Calls the Java method on the wrapped object, resolving the method ID against
			/// class_ref on the first call.
			/// </summary>
			public void OnRestartCompleted ()
			{
				if (id_onRestartCompleted == IntPtr.Zero)
					id_onRestartCompleted = JNIEnv.GetMethodID (class_ref, "onRestartCompleted", "()V");
				JNIEnv.CallVoidMethod  (Handle, id_onRestartCompleted);
			}

		}

		/// <summary>
		/// The Java class registered under the mono/ name calls back into this type, which raises
		/// Handler with the stored sender.
		/// </summary>
		[global::Android.Runtime.Register("mono/com/estimote/sdk/Utils_RestartCompletedListenerImplementor")]
		internal sealed class IRestartCompletedListenerImplementor : global::Java.Lang.Object, IRestartCompletedListener {
			System.Object sender;
			#pragma warning disable 0649
			public global::System.EventHandler Handler;
			#pragma warning restore 0649

			/// <summary>
			/// The Java peer is created by class name with its no-argument constructor before the
			/// body runs; sender is kept so it can be passed to Handler later.
			/// </summary>
			public IRestartCompletedListenerImplementor (System.Object sender) : base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/estimote/sdk/Utils_RestartCompletedListenerImplementor", "()V"), 
					global::Android.Runtime.JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
				this.sender = sender;
			}

			public void OnRestartCompleted ()
			{
				// Handler is copied to a local first so that an unsubscribe between the null check
				// and the call cannot lead to a null invocation; listeners receive an empty
				// EventArgs.
				var __h = Handler;
				if (__h != null)
					__h (sender, new global::System.EventArgs ());
			}

			/// <summary>
			/// Reports true when no handler is attached, that is when Handler is null.
			/// </summary>
			internal static bool __IsEmpty (IRestartCompletedListenerImplementor value)
			{
				return value.Handler == null;
			}
		}

	}
}
