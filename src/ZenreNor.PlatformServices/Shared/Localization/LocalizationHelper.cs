using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Resources;
using System.Reflection;
using System.IO;
using ZenreNor.Logging.CSLocalization;
using System.Linq;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using static System.FormattableString;

namespace ZenreNor.PlatformServices.Shared.Localization {
    /// <summary>
    /// This class provides a top-level API for retrieving resources from resource files.
    /// This class will retrieve resources for a specific Culture if the UICulture is set.
    /// 
    /// Note: When an error occurs while retrieving a resource (e.g. the resource file is not found)
    /// an event will be logged instead of an exception being thrown.
    /// </summary>
    public static class LocalizationHelper {
        /// <summary>
        /// Keyed by assembly full name plus resource file, compared ordinally, so each pair builds
        /// one ResourceManager shared across threads.
        /// </summary>
        static readonly ConcurrentDictionary<string, ResourceManager> _resourceManagerCache = new ConcurrentDictionary<string, ResourceManager>( StringComparer.Ordinal );

        /// <summary>
        /// Get a string resource first attempting to retrieve a specific Culture's resource then failing to retrieve a specific Culture's resource it will attempt to retrieve a neutral resource.
        /// </summary>
        /// <param name="assembly">The assembly containing the neutral resource file.</param>
        /// <param name="resourceFile">The base filename without the extension (e.g. CSForm for CSForm.resources)</param>
        /// <param name="key">The key to a string localization resource</param>
        public static string GetResourceString( Assembly assembly, string resourceFile, string key ) {
            // All failures are logged and turned into null, so callers must handle a null result
            // rather than catch exceptions.
            try {
                var value = GetResourceManager( assembly, resourceFile ).GetString( key );
                // A missing key also returns null, but it is logged separately from a load
                // failure.
                if( null == value )
                    LocalizationResourceKeyMissingEvent.Log( assembly.FullName, resourceFile, key );
                return value;
            } catch( Exception exc ) {
                RetrieveLocalizationResourceFailedEvent.Log( assembly.FullName, resourceFile, exc.Message, exc );
                return null;
            }
        }

        /// <summary>
        /// Get a string resource first attempting to retrieve a specific Culture's resource then failing to retrieve a specific Culture's resource it will attempt to retrieve a neutral resource.
        /// </summary>
        /// <param name="assembly">The assembly containing the neutral resource file.</param>
        /// <param name="resourceFile">The base filename without the extension (e.g. CSForm for CSForm.resources)</param>
        /// <param name="key">The key to a string localization resource</param>
        /// <param name="culture">The culture to get the value for</param>
        public static string GetResourceString( Assembly assembly, string resourceFile, string key, CultureInfo culture ) {
            try {
                // Uses the given culture instead of the current UI culture; a null culture falls
                // back to the current UI culture.
                var value = GetResourceManager( assembly, resourceFile ).GetString( key, culture );
                if( null == value )
                    LocalizationResourceKeyMissingEvent.Log( assembly.FullName, resourceFile, key );
                return value;
            } catch( Exception exc ) {
                RetrieveLocalizationResourceFailedEvent.Log( assembly.FullName, resourceFile, exc.Message, exc );
                return null;
            }
        }


        /// <summary>
        /// Get a string resource first attempting to retrieve a specific Culture's resource then failing to retrieve a specific Culture's resource it will attempt to retrieve a neutral resource.
        /// This method will use the Resources file as the default file.
        /// </summary>
        /// <param name="assembly">The assembly containing the neutral resource file.</param>
        /// <param name="key">The key to a string localization resource</param>
        public static string GetResourceString( Assembly assembly, string key ) {
            // Shorthand for the resource file named "Resources".
            return GetResourceString( assembly, "Resources", key );
        }

        /// <summary>
        /// Get a string resource first attempting to retrieve a specific Culture's resource then failing to retrieve a specific Culture's resource it will attempt to retrieve a neutral resource.
        /// This method will use the Resources file as the default file.
        /// </summary>
        /// <param name="assembly">The assembly containing the neutral resource file.</param>
        /// <param name="key">The key to a string localization resource</param>
        /// <param name="culture">The culture to get the value for</param>
        public static string GetResourceString( Assembly assembly, string key, CultureInfo culture ) {
            return GetResourceString( assembly, "Resources", key, culture );
        }

        /// <summary>
        /// Get a string resource first attempting to retrieve a specific Culture's resource then failing to retrieve a specific Culture's resource it will attempt to retrieve a neutral resource.
        /// </summary>
        /// <param name="assembly">The assembly containing the neutral resource file.</param>
        /// <param name="resourceFile">The base filename without the extension (e.g. CSForm for CSForm.resources)</param>
        /// <param name="key">The key to a string localization resource</param>
        /// <param name="resourceValue">The retrieved resource (if no resources could be found an empty string will be returned)</param>
        /// <returns>True if the resource could be found otherwise false.</returns>
        public static bool TryGetResourceString( Assembly assembly, string resourceFile, string key, out string resourceValue ) {
            // Set before the lookup so that every failure path leaves an empty string, never null.
            resourceValue = string.Empty;

            try {
                var value = GetResourceManager( assembly, resourceFile ).GetString( key );
                if( null == value ) {
                    LocalizationResourceKeyMissingEvent.Log( assembly.FullName, resourceFile, key );
                    return false;
                }
                resourceValue = value;
                return true;
            } catch( Exception exc ) {
                RetrieveLocalizationResourceFailedEvent.Log( assembly.FullName, resourceFile, exc.Message, exc );
                return false;
            }
        }

        /// <summary>
        /// Get a string resource first attempting to retrieve a specific Culture's resource then failing to retrieve a specific Culture's resource it will attempt to retrieve a neutral resource.
        /// </summary>
        /// <param name="assembly">The assembly containing the neutral resource file.</param>
        /// <param name="resourceFile">The base filename without the extension (e.g. CSForm for CSForm.resources)</param>
        /// <param name="key">The key to a string localization resource</param>
        /// <param name="culture">The culture to get the value for</param>
        /// <param name="resourceValue">The retrieved resource (if no resources could be found an empty string will be returned)</param>
        /// <returns>True if the resource could be found otherwise false.</returns>
        public static bool TryGetResourceString( Assembly assembly, string resourceFile, string key, CultureInfo culture, out string resourceValue ) {
            // Same contract as the overload without a culture, but the lookup uses the given
            // culture.
            resourceValue = string.Empty;

            try {
                var value = GetResourceManager( assembly, resourceFile ).GetString( key, culture );
                if( null == value ) {
                    LocalizationResourceKeyMissingEvent.Log( assembly.FullName, resourceFile, key );
                    return false;
                }
                resourceValue = value;
                return true;
            } catch( Exception exc ) {
                RetrieveLocalizationResourceFailedEvent.Log( assembly.FullName, resourceFile, exc.Message, exc );
                return false;
            }
        }

        /// <summary>
        /// Get a string resource first attempting to retrieve a specific Culture's resource then failing to retrieve a specific Culture's resource it will attempt to retrieve a neutral resource.
        /// This method will use the Resources file as the default file.
        /// </summary>
        /// <param name="assembly">The assembly containing the neutral resource file.</param>
        /// <param name="key">The key to a string localization resource</param>
        /// <param name="resourceValue">The retrieved resource (if no resources could be found an empty string will be returned)</param>
        /// <returns>True if the resource could be found otherwise false.</returns>        
        public static bool TryGetResourceString( Assembly assembly, string key, out string resourceValue ) {
            return TryGetResourceString( assembly, "Resources", key, out resourceValue );
        }

        /// <summary>
        /// Get a string resource first attempting to retrieve a specific Culture's resource then failing to retrieve a specific Culture's resource it will attempt to retrieve a neutral resource.
        /// This method will use the Resources file as the default file.
        /// </summary>
        /// <param name="assembly">The assembly containing the neutral resource file.</param>
        /// <param name="key">The key to a string localization resource</param>
        /// <param name="culture">The culture to get the value for</param>
        /// <param name="resourceValue">The retrieved resource (if no resources could be found an empty string will be returned)</param>
        /// <returns>True if the resource could be found otherwise false.</returns>
        public static bool TryGetResourceString( Assembly assembly, string key, CultureInfo culture, out string resourceValue ) {
            return TryGetResourceString( assembly, "Resources", key, culture, out resourceValue );
        }


        /// <summary>
        /// Get enum values descriptions. Enum description in Resource file name is [EnumName].[EnumValue]. The given culture is used. 
        /// </summary>
        /// <typeparam name="T">Enum type</typeparam>
        /// <param name="en">Enum value</param>
        /// <param name="culture">The culture to get the value for</param>
        public static string GetEnumDescription<T>( T en, CultureInfo culture ) where T : struct, Enum {
            return GetEnumDescriptionFromResource( typeof( T ).Assembly, en, culture );
        }

        /// <summary>
        /// Get enum values descriptions. Enum description in Resource file name is [EnumName].[EnumValue]. Current thread culture is used. 
        /// </summary>
        /// <typeparam name="T">Enum type</typeparam>
        /// <param name="en">Enum value</param>
        public static string GetEnumDescription<T>( T en ) where T : struct, Enum {
            return GetEnumDescriptionFromResource( typeof( T ).Assembly, en );
        }

        /// <summary>
        /// Gets enum values descriptions. Enum description in Resource file name is [EnumName].[EnumValue]. Current thread culture is used. 
        /// </summary>
        /// <typeparam name="T">Enum type</typeparam>
        /// <param name="resourceAssembly">Assembly with resource file</param>
        /// <param name="en">Enum value</param>
        public static string GetEnumDescriptionFromResource<T>( Assembly resourceAssembly, T en ) where T : struct, Enum {
            return GetEnumDescriptionFromResource( resourceAssembly, "Resources", en );
        }

        /// <summary>
        /// Gets enum values descriptions. Enum description in Resource file name is [EnumName].[EnumValue]. Current thread culture is used. 
        /// </summary>
        /// <typeparam name="T">Enum type</typeparam>
        /// <param name="resourceAssembly">Assembly with resource file</param>
        /// <param name="resourceFile">File name of resource file</param>
        /// <param name="en">Enum value</param>
        public static string GetEnumDescriptionFromResource<T>( Assembly resourceAssembly, string resourceFile, T en ) where T : struct, Enum {
            // Redundant with the Enum constraint, but it keeps the failure explicit if the
            // constraint is ever loosened.
            var type = typeof( T );
            if( !type.IsEnum )
                throw new InvalidOperationException( type.FullName + " is not an enum" );

            // The key is the type name from CommonUtility.GetTypeName plus the value name, e.g.
            // "Color.Red". A flags combination gives "Color.Red, Blue", which is unlikely to exist
            // as a key.
            String key = CommonUtility.GetTypeName( type ) + "." + en.ToString();
            String res;
            if( TryGetResourceString( resourceAssembly, resourceFile, key, out res ) ) {
                return res;
            }

            // When the lookup fails, the enum value name is returned, so the result is never null.
            return en.ToString();
        }

        /// <summary>
        /// Get enum values descriptions. Enum description in Resource file name is [EnumName].[EnumValue].
        /// </summary>
        /// <typeparam name="T">Enum type</typeparam>
        /// <param name="resourceAssembly">Assembly with resource file</param>
        /// <param name="en">Enum value</param>
        /// <param name="culture">The culture to get the value for</param>
        public static string GetEnumDescriptionFromResource<T>( Assembly resourceAssembly, T en, CultureInfo culture ) where T : struct, Enum {
            return GetEnumDescriptionFromResource( resourceAssembly, "Resources", en, culture );
        }

        /// <summary>
        /// Get enum values descriptions. Enum description in Resource file name is [EnumName].[EnumValue].
        /// </summary>
        /// <typeparam name="T">Enum type</typeparam>
        /// <param name="resourceAssembly">Assembly with resource file</param>
        /// <param name="resourceFile">File name of resource file</param>
        /// <param name="en">Enum value</param>
        /// <param name="culture">The culture to get the value for</param>
        public static string GetEnumDescriptionFromResource<T>( Assembly resourceAssembly, string resourceFile, T en, CultureInfo culture ) where T : struct, Enum {
            var type = typeof( T );
            if( !type.IsEnum )
                throw new InvalidOperationException( type.FullName + " is not an enum" );

            String key = CommonUtility.GetTypeName( type ) + "." + en.ToString();
            String res;
            if( TryGetResourceString( resourceAssembly, resourceFile, key, culture, out res ) ) {
                return res;
            }

            return en.ToString();
        }

        static ResourceManager GetResourceManager( Assembly assembly, string resourceName ) {
            // Separator keeps assembly and file names from running together into the same cache
            // key.
            var cacheKey = assembly.FullName + "__#######~`~#######__" + resourceName;
            // GetOrAdd may run the factory more than once under contention; only one of the
            // results is kept.
            return _resourceManagerCache.GetOrAdd( cacheKey,
                key => {
                    var attr = assembly.GetCustomAttribute<DefaultNamespaceAttribute>();
                    // Base name is "{DefaultNamespace or assembly name}.Resources.{file}", e.g.
                    // "My.Lib.Resources.CSFieldValue".
                    return new ResourceManager( ( attr?.DefaultNamespace ?? assembly.GetName().Name ) + ".Resources." + resourceName, assembly );
                } );
        }

        /// <summary>
        /// Returns the localized string that represent the booleanValue in the given currentCulture.
        /// </summary>
        /// <param name="booleanValue">The boolean value</param>
        /// <param name="currentCulture">The cultureInfo</param>
        /// <returns>The localized string for the given boolean value and culture.</returns>
        public static string BooleanToString( Boolean? booleanValue, CultureInfo currentCulture ) {
            // A null input gives an empty string rather than a "no" label.
            if( booleanValue == null ) 
                return String.Empty;

            // The labels come from the CSFieldValue resources in the assembly of
            // CultureExchangeFieldValueFormatter. A failed lookup gives an empty string, never
            // null.
            return booleanValue.Value ?
                GetResourceString( typeof( CultureExchangeFieldValueFormatter ).GetTypeInfo().Assembly, "CSFieldValue", "ExchangeFieldValueType.Boolean.True", currentCulture ) ?? String.Empty
                : GetResourceString( typeof( CultureExchangeFieldValueFormatter ).GetTypeInfo().Assembly, "CSFieldValue", "ExchangeFieldValueType.Boolean.False", currentCulture ) ?? String.Empty;
        }

        /// <summary>
        /// Returns the localized string that represent the booleanValue in the current culture.
        /// </summary>
        /// <param name="booleanValue">The boolean value</param>
        /// <returns>The localized string for the given boolean value and culture.</returns>
        public static string BooleanToString( Boolean? booleanValue ) {
            return LocalizationHelper.BooleanToString( booleanValue, CultureInfo.CurrentUICulture );
        }
    }
}
