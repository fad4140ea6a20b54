/*
 * Tells the Java interop type manager which managed .NET type stands for each listed Java class in
 * ten packages, so that Java objects of those classes can be given the right managed type.
 * RegisterPackages hands over a list of package paths and a matching list of lookup delegates.
 * When the runtime later asks about a class in one of those packages, the matching delegate builds
 * that package's mapping table on its first use. It then passes the table to Lookup, which
 * resolves a managed type name to a Type or gives null.
 */
using System;
using Android.Runtime;

namespace Java.Interop {

	/// <summary>
	/// Holds only static state: one lazily filled mapping table per package, shared by every lookup
	/// call for that package.
	/// </summary>
	internal class __TypeRegistrations {

		/// <summary>
		/// Each table stays null until its package's lookup delegate first runs. After that it
		/// keeps entries of the form "java/class/Name:Managed.TypeName".
		/// </summary>
		static string[] package_com_amazon_whisperlink_internal_mappings;
		static string[] package_com_amazon_whisperlink_jmdns_impl_mappings;
		static string[] package_com_amazon_whisperlink_jmdns_mappings;
		static string[] package_com_amazon_whisperlink_platform_feature_mappings;
		static string[] package_com_amazon_whisperlink_platform_mappings;
		static string[] package_com_amazon_whisperlink_port_android_feature_mappings;
		static string[] package_com_amazon_whisperlink_service_securekeyexchange_mappings;
		static string[] package_com_amazon_whisperlink_services_mappings;
		static string[] package_com_amazon_whisperlink_transport_mappings;
		static string[] package_com_amazon_whisperlink_util_mappings;

		/// <summary>
		/// Must run before the runtime can resolve any class in these packages, because until then
		/// no delegate is known for them.
		/// </summary>
		public static void RegisterPackages ()
		{
			// The two arrays are paired by index: the package at position i is answered by the
			// delegate at position i. Adding, removing or reordering an entry in one array without
			// doing the same in the other would send lookups to the wrong table.
			TypeManager.RegisterPackages (
					new string[] {
						"com/amazon/whisperlink/internal",
						"com/amazon/whisperlink/jmdns/impl",
						"com/amazon/whisperlink/jmdns",
						"com/amazon/whisperlink/platform/feature",
						"com/amazon/whisperlink/platform",
						"com/amazon/whisperlink/port/android/feature",
						"com/amazon/whisperlink/service/securekeyexchange",
						"com/amazon/whisperlink/services",
						"com/amazon/whisperlink/transport",
						"com/amazon/whisperlink/util",
					},
					new Converter<string, Type> [] {
						lookup_com_amazon_whisperlink_internal_package,
						lookup_com_amazon_whisperlink_jmdns_impl_package,
						lookup_com_amazon_whisperlink_jmdns_package,
						lookup_com_amazon_whisperlink_platform_feature_package,
						lookup_com_amazon_whisperlink_platform_package,
						lookup_com_amazon_whisperlink_port_android_feature_package,
						lookup_com_amazon_whisperlink_service_securekeyexchange_package,
						lookup_com_amazon_whisperlink_services_package,
						lookup_com_amazon_whisperlink_transport_package,
						lookup_com_amazon_whisperlink_util_package,
					}
			);
		}

		/// <summary>
		/// Shared by all ten package delegates. It turns a slash-separated Java class name into a
		/// managed Type using the given table.
		/// </summary>
		static Type Lookup (string[] mappings, string javaType)
		{
			var type = TypeManager.LookupTypeMapping (mappings, javaType);
			// A class that has no entry in the table stops here with null, so Type.GetType is
			// never called with a null name.
			if (type == null) return null;
			// Resolves the name without an assembly qualifier. If no loaded type matches, this
			// overload of Type.GetType returns null instead of throwing.
			return Type.GetType (type);
		}

		/// <summary>
		/// Follows the same pattern as every other delegate: fill the table on the first call, then
		/// reuse it.
		/// </summary>
		static Type lookup_com_amazon_whisperlink_internal_package (string klass)
		{
			// Building the table only on first use means packages that are never asked about never
			// allocate their strings.
			if (package_com_amazon_whisperlink_internal_mappings == null) {
				package_com_amazon_whisperlink_internal_mappings = new string[] {
					"com/amazon/whisperlink/internal/DescriptionProvider$DiscoveryRecord:Com.Amazon.Whisperlink.Internal.DescriptionProviderDiscoveryRecord",
				};
			}
			// For example, "com/amazon/whisperlink/internal/DescriptionProvider$DiscoveryRecord"
			// matches the single entry here, and Lookup resolves
			// "Com.Amazon.Whisperlink.Internal.DescriptionProviderDiscoveryRecord".
			return Lookup (package_com_amazon_whisperlink_internal_mappings, klass);
		}

		/// <summary>
		/// In the Java names, '$' marks an inner class. Each inner class gets its own entry,
		/// including the doubly nested StarterTimer.
		/// </summary>
		static Type lookup_com_amazon_whisperlink_jmdns_impl_package (string klass)
		{
			if (package_com_amazon_whisperlink_jmdns_impl_mappings == null) {
				package_com_amazon_whisperlink_jmdns_impl_mappings = new string[] {
					"com/amazon/whisperlink/jmdns/impl/DNSStatefulObject$DefaultImplementation:Com.Amazon.Whisperlink.Jmdns.Impl.DNSStatefulObjectDefaultImplementation",
					"com/amazon/whisperlink/jmdns/impl/DNSStatefulObject$DNSStatefulObjectSemaphore:Com.Amazon.Whisperlink.Jmdns.Impl.DNSStatefulObjectDNSStatefulObjectSemaphore",
					"com/amazon/whisperlink/jmdns/impl/DNSTaskStarter$DNSTaskStarterImpl:Com.Amazon.Whisperlink.Jmdns.Impl.DNSTaskStarterDNSTaskStarterImpl",
					"com/amazon/whisperlink/jmdns/impl/DNSTaskStarter$DNSTaskStarterImpl$StarterTimer:Com.Amazon.Whisperlink.Jmdns.Impl.DNSTaskStarterDNSTaskStarterImpl/StarterTimer",
					"com/amazon/whisperlink/jmdns/impl/DNSTaskStarter$Factory:Com.Amazon.Whisperlink.Jmdns.Impl.DNSTaskStarterFactory",
					"com/amazon/whisperlink/jmdns/impl/NameRegister$Factory:Com.Amazon.Whisperlink.Jmdns.Impl.NameRegisterFactory",
					"com/amazon/whisperlink/jmdns/impl/NameRegister$NameType:Com.Amazon.Whisperlink.Jmdns.Impl.NameRegisterNameType",
					"com/amazon/whisperlink/jmdns/impl/NameRegister$UniqueNameAcrossInterface:Com.Amazon.Whisperlink.Jmdns.Impl.NameRegisterUniqueNameAcrossInterface",
					"com/amazon/whisperlink/jmdns/impl/NameRegister$UniqueNamePerInterface:Com.Amazon.Whisperlink.Jmdns.Impl.NameRegisterUniqueNamePerInterface",
				};
			}
			// Any class name in this package that is not among the nine entries gives null.
			return Lookup (package_com_amazon_whisperlink_jmdns_impl_mappings, klass);
		}

		/// <summary>
		/// Lookup for the parent jmdns package. Its inner classes are kept separate from the
		/// jmdns/impl table, since each package has its own delegate.
		/// </summary>
		static Type lookup_com_amazon_whisperlink_jmdns_package (string klass)
		{
			if (package_com_amazon_whisperlink_jmdns_mappings == null) {
				package_com_amazon_whisperlink_jmdns_mappings = new string[] {
					"com/amazon/whisperlink/jmdns/JmmDNS$Factory:Com.Amazon.Whisperlink.Jmdns.JmmDNSFactory",
					"com/amazon/whisperlink/jmdns/NetworkTopologyDiscovery$Factory:Com.Amazon.Whisperlink.Jmdns.NetworkTopologyDiscoveryFactory",
				};
			}
			// For example, "com/amazon/whisperlink/jmdns/JmmDNS$Factory" resolves through
			// "Com.Amazon.Whisperlink.Jmdns.JmmDNSFactory".
			return Lookup (package_com_amazon_whisperlink_jmdns_mappings, klass);
		}

		/// <summary>
		/// Covers a single inner class of the platform feature package.
		/// </summary>
		static Type lookup_com_amazon_whisperlink_platform_feature_package (string klass)
		{
			if (package_com_amazon_whisperlink_platform_feature_mappings == null) {
				package_com_amazon_whisperlink_platform_feature_mappings = new string[] {
					"com/amazon/whisperlink/platform/feature/AccountSpecifier$AccountFields:Com.Amazon.Whisperlink.Platform.Feature.AccountSpecifierAccountFields",
				};
			}
			return Lookup (package_com_amazon_whisperlink_platform_feature_mappings, klass);
		}

		/// <summary>
		/// Covers a single inner class of the platform package, which is registered apart from
		/// platform/feature.
		/// </summary>
		static Type lookup_com_amazon_whisperlink_platform_package (string klass)
		{
			if (package_com_amazon_whisperlink_platform_mappings == null) {
				package_com_amazon_whisperlink_platform_mappings = new string[] {
					"com/amazon/whisperlink/platform/RemoteSettingsMonitor$Namespace:Com.Amazon.Whisperlink.Platform.RemoteSettingsMonitorNamespace",
				};
			}
			return Lookup (package_com_amazon_whisperlink_platform_mappings, klass);
		}

		/// <summary>
		/// Covers a single inner class of the Android port feature package.
		/// </summary>
		static Type lookup_com_amazon_whisperlink_port_android_feature_package (string klass)
		{
			if (package_com_amazon_whisperlink_port_android_feature_mappings == null) {
				package_com_amazon_whisperlink_port_android_feature_mappings = new string[] {
					"com/amazon/whisperlink/port/android/feature/CloudStoreDeviceTracker$DeviceStatus:Com.Amazon.Whisperlink.Port.Android.Feature.CloudStoreDeviceTrackerDeviceStatus",
				};
			}
			return Lookup (package_com_amazon_whisperlink_port_android_feature_mappings, klass);
		}

		/// <summary>
		/// Covers a single inner class of the secure key exchange service package.
		/// </summary>
		static Type lookup_com_amazon_whisperlink_service_securekeyexchange_package (string klass)
		{
			if (package_com_amazon_whisperlink_service_securekeyexchange_mappings == null) {
				package_com_amazon_whisperlink_service_securekeyexchange_mappings = new string[] {
					"com/amazon/whisperlink/service/securekeyexchange/SecureKeyExchangeListener$SecureKeyExchangeError:Com.Amazon.Whisperlink.Service.Securekeyexchange.SecureKeyExchangeListenerSecureKeyExchangeError",
				};
			}
			return Lookup (package_com_amazon_whisperlink_service_securekeyexchange_mappings, klass);
		}

		/// <summary>
		/// Covers a single inner class of the services package.
		/// </summary>
		static Type lookup_com_amazon_whisperlink_services_package (string klass)
		{
			if (package_com_amazon_whisperlink_services_mappings == null) {
				package_com_amazon_whisperlink_services_mappings = new string[] {
					"com/amazon/whisperlink/services/WPProcessor$TransportPermission:Com.Amazon.Whisperlink.Services.WPProcessorTransportPermission",
				};
			}
			return Lookup (package_com_amazon_whisperlink_services_mappings, klass);
		}

		/// <summary>
		/// Covers two inner classes of the transport package.
		/// </summary>
		static Type lookup_com_amazon_whisperlink_transport_package (string klass)
		{
			if (package_com_amazon_whisperlink_transport_mappings == null) {
				package_com_amazon_whisperlink_transport_mappings = new string[] {
					"com/amazon/whisperlink/transport/AuthenticationFeature$AuthResult:Com.Amazon.Whisperlink.Transport.AuthenticationFeatureAuthResult",
					"com/amazon/whisperlink/transport/AuthenticationFeature$AuthResultCode:Com.Amazon.Whisperlink.Transport.AuthenticationFeatureAuthResultCode",
				};
			}
			return Lookup (package_com_amazon_whisperlink_transport_mappings, klass);
		}

		/// <summary>
		/// Both entries here map to managed names that contain a '/' after "Log". Lookup passes
		/// those names on exactly as the table stores them.
		/// </summary>
		static Type lookup_com_amazon_whisperlink_util_package (string klass)
		{
			if (package_com_amazon_whisperlink_util_mappings == null) {
				package_com_amazon_whisperlink_util_mappings = new string[] {
					"com/amazon/whisperlink/util/Log$LogHandler$Metrics:Com.Amazon.Whisperlink.Util.Log/LogHandlerMetrics",
					"com/amazon/whisperlink/util/Log$LogHandler$PerfIndicator:Com.Amazon.Whisperlink.Util.Log/LogHandlerPerfIndicator",
				};
			}
			// Class names in this package other than the two inner classes of Log$LogHandler give
			// null.
			return Lookup (package_com_amazon_whisperlink_util_mappings, klass);
		}
	}
}
