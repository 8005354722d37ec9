using System;
using Android.Runtime;

namespace EstimoteSdk.Exception {
	/// <summary>
	/// Binding for the Java exception that the cloud callbacks are given when the server fails.
	/// </summary>
	[global::Android.Runtime.Register ("com/estimote/sdk/exception/EstimoteServerException", DoNotGenerateAcw=true)]
	public class EstimoteServerException : global::Java.Lang.Exception {

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/estimote/sdk/exception/EstimoteServerException", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (EstimoteServerException); }
		}

		protected EstimoteServerException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
