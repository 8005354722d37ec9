/*
 * Registers with the Xamarin.Android TypeManager one lookup function for each of seven Java
 * packages. Each function maps a slash-separated Java class name, with $ marking a nested class,
 * to the name of the .NET type that wraps it. Each package's mapping array is built the first time
 * its lookup runs and then kept in a static field. Lookup returns null for a class that is not
 * listed and otherwise resolves the mapped name through Type.GetType. The .NET names need not
 * match the Java names: com/estimote/sdk/EstimoteSDK maps to EstimoteSdk.Estimote.
 */
using System;
using System.Linq;
using Android.Runtime;

namespace Java.Interop {
    internal class __TypeRegistrations {

		/// <summary>
		/// Each field stays null until its package's lookup is called for the first time.
		/// </summary>
		static string[] package_com_estimote_sdk_mappings, package_com_estimote_sdk_cloud_mappings, package_com_estimote_sdk_cloud_model_mappings, package_com_estimote_sdk_connection_mappings, package_com_estimote_sdk_eddystone_mappings, package_com_estimote_sdk_exception_mappings, package_com_estimote_sdk_service_mappings;

		/// <summary>
		/// The package-name array and the converter array are matched by position, so reordering
		/// one without the other would pair a package with the wrong lookup.
		/// </summary>
		public static void RegisterPackages ()
		{
			TypeManager.RegisterPackages (new string[]{
				"com/estimote/sdk", "com/estimote/sdk/cloud", "com/estimote/sdk/cloud/model", "com/estimote/sdk/connection", "com/estimote/sdk/eddystone", "com/estimote/sdk/exception", "com/estimote/sdk/service"}, new Converter<string,Type> [] {
				lookup_com_estimote_sdk_package, lookup_com_estimote_sdk_cloud_package, lookup_com_estimote_sdk_cloud_model_package, lookup_com_estimote_sdk_connection_package, lookup_com_estimote_sdk_eddystone_package, lookup_com_estimote_sdk_exception_package, lookup_com_estimote_sdk_service_package,
			});
		}

		static Type Lookup (string[] mappings, string javaType)
		{
			var t = TypeManager.LookupTypeMapping (mappings, javaType);
			// A Java class missing from the list yields null rather than an exception.
			if (t == null)
				return null;
			// Type.GetType also returns null if no type with the mapped name can be found.
			return Type.GetType (t);
		}

		static Type lookup_com_estimote_sdk_package (string klass)
		{
			// Built on the first call; for example "com/estimote/sdk/Utils$Proximity" maps to
			// EstimoteSdk.Utils/Proximity, the nested Proximity class.
			if (package_com_estimote_sdk_mappings == null) {
				package_com_estimote_sdk_mappings = new string [] {
					"com/estimote/sdk/Beacon:EstimoteSdk.Beacon",
					"com/estimote/sdk/BeaconManager:EstimoteSdk.BeaconManager",
					"com/estimote/sdk/BeaconManager$IncomingHandler:EstimoteSdk.BeaconManager/IncomingHandler",
					"com/estimote/sdk/BeaconManager$InternalServiceConnection:EstimoteSdk.BeaconManager/InternalServiceConnection",
					"com/estimote/sdk/BuildConfig:EstimoteSdk.BuildConfig",
					"com/estimote/sdk/EstimoteSDK:EstimoteSdk.Estimote",
					"com/estimote/sdk/Nearable:EstimoteSdk.Nearable",
					"com/estimote/sdk/Nearable$BatteryLevel:EstimoteSdk.Nearable/BatteryLevelValue",
					"com/estimote/sdk/Nearable$FirmwareState:EstimoteSdk.Nearable/FirmwareStateValue",
					"com/estimote/sdk/Nearable$Orientation:EstimoteSdk.Nearable/OrientationValue",
					"com/estimote/sdk/Region:EstimoteSdk.Region",
					"com/estimote/sdk/Region$State:EstimoteSdk.Region/State",
					"com/estimote/sdk/Utils:EstimoteSdk.Utils",
					"com/estimote/sdk/Utils$Proximity:EstimoteSdk.Utils/Proximity",
				};
			}
			return Lookup (package_com_estimote_sdk_mappings, klass);
		}

		static Type lookup_com_estimote_sdk_cloud_package (string klass)
		{
			if (package_com_estimote_sdk_cloud_mappings == null) {
				// Only EstimoteCloud is listed for the cloud package, so any other class in it
				// resolves to null.
				package_com_estimote_sdk_cloud_mappings = new string [] {
					"com/estimote/sdk/cloud/EstimoteCloud:EstimoteSdk.Cloud.EstimoteCloud",
				};
			}
			return Lookup (package_com_estimote_sdk_cloud_mappings, klass);
		}

		static Type lookup_com_estimote_sdk_cloud_model_package (string klass)
		{
			if (package_com_estimote_sdk_cloud_model_mappings == null) {
				// Nested builder classes appear as separate entries, for example
				// BeaconInfo$Builder mapping to EstimoteSdk.Cloud.Model.BeaconInfo/Builder.
				package_com_estimote_sdk_cloud_model_mappings = new string [] {
					"com/estimote/sdk/cloud/model/BeaconInfo:EstimoteSdk.Cloud.Model.BeaconInfo",
					"com/estimote/sdk/cloud/model/BeaconInfo$Builder:EstimoteSdk.Cloud.Model.BeaconInfo/Builder",
					"com/estimote/sdk/cloud/model/BeaconInfoSettings:EstimoteSdk.Cloud.Model.BeaconInfoSettings",
					"com/estimote/sdk/cloud/model/BeaconInfoSettings$Builder:EstimoteSdk.Cloud.Model.BeaconInfoSettings/Builder",
					"com/estimote/sdk/cloud/model/BroadcastingPower:EstimoteSdk.Cloud.Model.BroadcastingPower",
					"com/estimote/sdk/cloud/model/BroadcastingScheme:EstimoteSdk.Cloud.Model.BroadcastingScheme",
					"com/estimote/sdk/cloud/model/Color:EstimoteSdk.Cloud.Model.Color",
					"com/estimote/sdk/cloud/model/ConditionalBroadcasting:EstimoteSdk.Cloud.Model.ConditionalBroadcasting",
					"com/estimote/sdk/cloud/model/Firmware:EstimoteSdk.Cloud.Model.Firmware",
					"com/estimote/sdk/cloud/model/NearableInfo:EstimoteSdk.Cloud.Model.NearableInfo",
					"com/estimote/sdk/cloud/model/NearableType:EstimoteSdk.Cloud.Model.NearableType",
				};
			}
			return Lookup (package_com_estimote_sdk_cloud_model_mappings, klass);
		}

		static Type lookup_com_estimote_sdk_connection_package (string klass)
		{
			if (package_com_estimote_sdk_connection_mappings == null) {
				// BeaconConnection$PropertyChanger is listed, while BeaconConnection$Property is
				// not, so a lookup for the Property interface through this table returns null.
				package_com_estimote_sdk_connection_mappings = new string [] {
					"com/estimote/sdk/connection/BeaconAuthentication:EstimoteSdk.Connection.BeaconAuthentication",
					"com/estimote/sdk/connection/BeaconConnection:EstimoteSdk.Connection.BeaconConnection",
					"com/estimote/sdk/connection/BeaconConnection$PropertyChanger:EstimoteSdk.Connection.BeaconConnection/PropertyChanger",
					"com/estimote/sdk/connection/BeaconOta:EstimoteSdk.Connection.BeaconOta",
				};
			}
			return Lookup (package_com_estimote_sdk_connection_mappings, klass);
		}

		static Type lookup_com_estimote_sdk_eddystone_package (string klass)
		{
			if (package_com_estimote_sdk_eddystone_mappings == null) {
				// The Java package eddystone maps to the .NET namespace EstimoteSdk.EddystoneSdk
				// rather than to a namespace named after the package.
				package_com_estimote_sdk_eddystone_mappings = new string [] {
					"com/estimote/sdk/eddystone/Eddystone:EstimoteSdk.EddystoneSdk.Eddystone",
					"com/estimote/sdk/eddystone/EddystoneTelemetry:EstimoteSdk.EddystoneSdk.EddystoneTelemetry",
				};
			}
			return Lookup (package_com_estimote_sdk_eddystone_mappings, klass);
		}

		static Type lookup_com_estimote_sdk_exception_package (string klass)
		{
			if (package_com_estimote_sdk_exception_mappings == null) {
				// Each of the three exception classes maps to a type of the same name in
				// EstimoteSdk.Exception.
				package_com_estimote_sdk_exception_mappings = new string [] {
					"com/estimote/sdk/exception/EstimoteDeviceException:EstimoteSdk.Exception.EstimoteDeviceException",
					"com/estimote/sdk/exception/EstimoteException:EstimoteSdk.Exception.EstimoteException",
					"com/estimote/sdk/exception/EstimoteServerException:EstimoteSdk.Exception.EstimoteServerException",
				};
			}
			return Lookup (package_com_estimote_sdk_exception_mappings, klass);
		}

		static Type lookup_com_estimote_sdk_service_package (string klass)
		{
			if (package_com_estimote_sdk_service_mappings == null) {
				// The nested handler class uses the same $-to-/ pattern as the other nested
				// entries.
				package_com_estimote_sdk_service_mappings = new string [] {
					"com/estimote/sdk/service/BeaconService:EstimoteSdk.Service.BeaconService",
					"com/estimote/sdk/service/BeaconService$IncomingHandler:EstimoteSdk.Service.BeaconService/IncomingHandler",
				};
			}
			// The service package lookup follows the same lazy build and delegation to Lookup as
			// the other six packages.
			return Lookup (package_com_estimote_sdk_service_mappings, klass);
		}
	}
}
