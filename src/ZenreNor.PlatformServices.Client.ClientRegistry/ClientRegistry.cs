using System;
using System.Reflection;
using System.IO;
using System.Xml;
using System.Collections.Generic;

using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Client.ClientRegistry
{
    /// <summary>
    /// Weak version information for the platform client. Used in the HttpChannel to set 
    /// the assemblyVersion and fileVersion of a client call.
    /// </summary>
    /// <remarks>
    /// Weak information, because reading the version info from assemblies involves I/O-operations.
    /// </remarks>
    public sealed class PlatformClientVersion
    {
        private static PlatformClientVersion _currentVersion;

        /// <summary>
        /// Gets the assembly version.
        /// </summary>
        public Version AssemblyVersion { get; private set; }
        /// <summary>
        /// Gets the file version.
        /// </summary>
        public string FileVersion { get; private set; }

        /// <summary>
        /// Gets the current version. Version information from assemblies are read on the first call.
        /// </summary>
        public static PlatformClientVersion CurrentVersion
        {
            get
            {
                // The version is read once and cached in a static field. Later calls skip the file
                // I/O.
                if (_currentVersion == null)
                {
                    Assembly currentAssembly = typeof(PlatformClientVersion).Assembly;
                    AssemblyName assemblyName = currentAssembly.GetName();
                    // CodeBase is a URI. LocalPath turns it into a file system path that
                    // FileVersionInfo can open.
                    var filename = new Uri(currentAssembly.CodeBase).LocalPath; 
                    // This reads the file version from the assembly file on disk, not from its
                    // metadata. It therefore needs the file to be reachable through that path.
                    var fileVersionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(filename);
                    // The constructor rejects an empty file version. An assembly built without a
                    // file version makes CurrentVersion throw ArgumentNullException.
                    _currentVersion = new PlatformClientVersion(assemblyName.Version, fileVersionInfo.FileVersion);
                }

                return _currentVersion;
            }
        }

        /// <summary>
        /// The constructor is private, so instances are only created by CurrentVersion from the
        /// values read off this assembly.
        /// </summary>
        private PlatformClientVersion(Version assemblyVersion, string fileVersion)
        {
            if (assemblyVersion == null)
                throw new ArgumentNullException(nameof(assemblyVersion));
            // An empty string is treated like null, so FileVersion is always a non-empty string.
            if (string.IsNullOrEmpty(fileVersion))
                throw new ArgumentNullException(nameof(fileVersion));

            AssemblyVersion = assemblyVersion;
            FileVersion = fileVersion;
        }
    }

    /// <summary>
    /// Definition for a Get-method item.
    /// </summary>
    public sealed class ClientRegistryGetItem
    {
        /// <summary>
        /// Initializes a new item.
        /// </summary>
        public ClientRegistryGetItem(string classId, string serviceAction, Type interfaceType, MethodInfo method, Type asyncInterfaceType, MethodInfo asyncMethod)
        {
            // The values are stored as given, with no checks. ParseGetMethod only passes methods
            // it has already resolved.
            ClassId = classId;
            ServiceAction = serviceAction;
            InterfaceType = interfaceType;
            Method = method;
            AsyncInterfaceType = asyncInterfaceType;
            AsyncMethod = asyncMethod;
        }

        /// <summary>
        /// The invokation method.
        /// </summary>
        public MethodInfo Method { get; private set; }
        /// <summary>
        /// The interface in which the invokation method lives.
        /// </summary>
        public Type InterfaceType { get; private set; }
        /// <summary>
        /// The asynchronous pendant invokation method.
        /// </summary>
        public MethodInfo AsyncMethod { get; private set; }
        /// <summary>
        /// The interface in which the asynchronous pendant invokation method lives.
        /// </summary>
        public Type AsyncInterfaceType { get; private set; }
        /// <summary>
        /// The ServiceAction that the invokation method implement.
        /// </summary>
        public string ServiceAction { get; private set; }
        /// <summary>
        /// The ClassId that the invokation method is identified by.
        /// </summary>
        public string ClassId { get; set; }
    }

    /// <summary>
    /// Definition for a Search-method item.
    /// </summary>
    public sealed class ClientRegistrySearchItem
    {
        /// <summary>
        /// Initializes a new item.
        /// </summary>
        public ClientRegistrySearchItem(string classId, string serviceAction, Type interfaceType, MethodInfo method, Type asyncInterfaceType, MethodInfo asyncMethod)
        {
            ClassId = classId;
            ServiceAction = serviceAction;
            InterfaceType = interfaceType;
            Method = method;
            AsyncInterfaceType = asyncInterfaceType;
            AsyncMethod = asyncMethod;
        }

        /// <summary>
        /// The invokation method.
        /// </summary>
        public MethodInfo Method { get; private set; }
        /// <summary>
        /// The interface in which the invokation method lives.
        /// </summary>
        public Type InterfaceType { get; private set; }
        /// <summary>
        /// The asynchronous pendant invokation method.
        /// </summary>
        public MethodInfo AsyncMethod { get; private set; }
        /// <summary>
        /// The interface in which the asynchronous pendant invokation method lives.
        /// </summary>
        public Type AsyncInterfaceType { get; private set; }
        /// <summary>
        /// The ServiceAction that the invokation method implement.
        /// </summary>
        public string ServiceAction { get; private set; }
        /// <summary>
        /// The ClassId that the invokation method is identified by.
        /// </summary>
        public string ClassId { get; set; }
    }

    /// <summary>
    /// Definition for a Add-method item.
    /// </summary>
    public sealed class ClientRegistryAddItem
    {
        /// <summary>
        /// Initializes a new item.
        /// </summary>
        public ClientRegistryAddItem(string classId, string serviceAction, Type interfaceType, MethodInfo method, Type asyncInterfaceType, MethodInfo asyncMethod)
        {
            ClassId = classId;
            ServiceAction = serviceAction;
            InterfaceType = interfaceType;
            Method = method;
            AsyncInterfaceType = asyncInterfaceType;
            AsyncMethod = asyncMethod;
        }

        /// <summary>
        /// The invokation method.
        /// </summary>
        public MethodInfo Method { get; private set; }
        /// <summary>
        /// The interface in which the invokation method lives.
        /// </summary>
        public Type InterfaceType { get; private set; }
        /// <summary>
        /// The asynchronous pendant invokation method.
        /// </summary>
        public MethodInfo AsyncMethod { get; private set; }
        /// <summary>
        /// The interface in which the asynchronous pendant invokation method lives.
        /// </summary>
        public Type AsyncInterfaceType { get; private set; }
        /// <summary>
        /// The ServiceAction that the invokation method implement.
        /// </summary>
        public string ServiceAction { get; private set; }
        /// <summary>
        /// The ClassId that the invokation method is identified by.
        /// </summary>
        public string ClassId { get; set; }
    }

    /// <summary>
    /// Definition for a Update-method item.
    /// </summary>
    public sealed class ClientRegistryUpdateItem
    {
        /// <summary>
        /// Initializes a new item.
        /// </summary>
        public ClientRegistryUpdateItem(string classId, string serviceAction, Type interfaceType, MethodInfo method, Type asyncInterfaceType, MethodInfo asyncMethod)
        {
            ClassId = classId;
            ServiceAction = serviceAction;
            InterfaceType = interfaceType;
            Method = method;
            AsyncInterfaceType = asyncInterfaceType;
            AsyncMethod = asyncMethod;
        }

        /// <summary>
        /// The invokation method.
        /// </summary>
        public MethodInfo Method { get; private set; }
        /// <summary>
        /// The interface in which the invokation method lives.
        /// </summary>
        public Type InterfaceType { get; private set; }
        /// <summary>
        /// The asynchronous pendant invokation method.
        /// </summary>
        public MethodInfo AsyncMethod { get; private set; }
        /// <summary>
        /// The interface in which the asynchronous pendant invokation method lives.
        /// </summary>
        public Type AsyncInterfaceType { get; private set; }
        /// <summary>
        /// The ServiceAction that the invokation method implement.
        /// </summary>
        public string ServiceAction { get; private set; }
        /// <summary>
        /// The ClassId that the invokation method is identified by.
        /// </summary>
        public string ClassId { get; set; }
    }

    /// <summary>
    /// Definition for a Lookup-method item.
    /// </summary>
    public sealed class ClientRegistryLookupItem
    {
        /// <summary>
        /// Initializes a new item.
        /// </summary>
        public ClientRegistryLookupItem(string classId, string serviceAction, Type interfaceType, MethodInfo method, Type asyncInterfaceType, MethodInfo asyncMethod)
        {
            ClassId = classId;
            ServiceAction = serviceAction;
            InterfaceType = interfaceType;
            Method = method;
            AsyncInterfaceType = asyncInterfaceType;
            AsyncMethod = asyncMethod;
        }

        /// <summary>
        /// The invokation method.
        /// </summary>
        public MethodInfo Method { get; private set; }
        /// <summary>
        /// The interface in which the invokation method lives.
        /// </summary>
        public Type InterfaceType { get; private set; }
        /// <summary>
        /// The asynchronous pendant invokation method.
        /// </summary>
        public MethodInfo AsyncMethod { get; private set; }
        /// <summary>
        /// The interface in which the asynchronous pendant invokation method lives.
        /// </summary>
        public Type AsyncInterfaceType { get; private set; }
        /// <summary>
        /// The ServiceAction that the invokation method implement.
        /// </summary>
        public string ServiceAction { get; private set; }
        /// <summary>
        /// The ClassId that the invokation method is identified by.
        /// </summary>
        public string ClassId { get; set; }
    }

    /// <summary>
    /// Registry for GetValue-methods conforming to service actions.
    /// Details how the implementation of a service action should be invoked.
    /// The information is retrieved from a table file stored in the Platform Client library.
    /// </summary>
    public sealed class ClientRegistry
    {
        /// <summary>
        /// The dictionaries below stay unassigned until InitializeLocked runs. Only Instance
        /// triggers that load.
        /// </summary>
        bool _initialized;
        Dictionary<string, ClientRegistryGetItem> _getItems;
        Dictionary<string, ClientRegistrySearchItem> _searchItems;
        Dictionary<string, ClientRegistryAddItem> _addItems;
        Dictionary<string, ClientRegistryUpdateItem> _updateItems;
        Dictionary<string, ClientRegistryLookupItem> _lookupItems;
        /// <summary>
        /// This lock object is private, so no outside code can lock on it and block initialization.
        /// </summary>
        readonly object _syncRoot = new object();
        /// <summary>
        /// The instance is created eagerly but stays empty. The table is read on the first access
        /// to Instance, not when the type is loaded.
        /// </summary>
        private static readonly ClientRegistry _instance = new ClientRegistry();

        /// <summary>
        /// The constructor is private, so Instance is the only way to reach the registry.
        /// </summary>
        private ClientRegistry()
        {
        }

        /// <summary>
        /// Gets the current instance 
        /// </summary>
        public static ClientRegistry Instance
        {
            get
            {
                // Every access to Instance makes sure the table is loaded. The lookup methods can
                // only be reached through Instance, so they always see filled dictionaries.
                _instance.Initialize();
                return _instance;
            }
        }

        /// <summary>
        /// Initializes the client registry.
        /// </summary>
        void Initialize()
        {
            // This is double-checked locking. The outer test skips the lock once loading is done.
            // The inner test stops a second thread that waited on the lock from loading the table
            // again.
            if (!_initialized)
            {
                lock (_syncRoot)
                {
                    if (!_initialized)
                    {
                        // _initialized is set only after InitializeLocked returns. If loading
                        // throws, the flag stays false and the next access to Instance tries the
                        // whole load again.
                        InitializeLocked();
                        _initialized = true;
                    }
                }
            }
        }
        /// <summary>
        /// Gets the method associated with the specified class-ID.
        /// </summary>
        /// <param name="classId">The class-ID this method is registered under.</param>
        /// <returns>The method in case it can be found, nullreference otherwise.</returns>
        public ClientRegistryGetItem GetObjectForClassId(string classId)
        {
            // Null and empty class-IDs are rejected with ArgumentNullException. An ID that is
            // simply not in the table returns null instead.
            if (string.IsNullOrEmpty(classId))
                throw new ArgumentNullException(nameof(classId));

            // The dictionaries compare keys with OrdinalIgnoreCase, so "abc" and "ABC" find the
            // same entry.
            if (_getItems.TryGetValue(classId.ToUpperInvariant(), out var item))
                return item;

            return null;
        }

        /// <summary>
        /// Gets the method associated with the specified class-ID.
        /// </summary>
        /// <param name="classId">The class-ID this method is registered under.</param>
        /// <returns>The method in case it can be found, nullreference otherwise.</returns>
        public ClientRegistrySearchItem SearchObjectForClassId(string classId)
        {
            if (string.IsNullOrEmpty(classId))
                throw new ArgumentNullException(nameof(classId));

            // The search table is keyed by class-ID in the same way as the Get table.
            if (_searchItems.TryGetValue(classId.ToUpperInvariant(), out var item))
                return item;

            return null;
        }

        /// <summary>
        /// Gets the method associated with the specified class-ID.
        /// </summary>
        /// <param name="classId">The class-ID this method is registered under.</param>
        /// <returns>The method in case it can be found, nullreference otherwise.</returns>
        public ClientRegistryAddItem AddObjectForClassId(string classId)
        {
            if (string.IsNullOrEmpty(classId))
                throw new ArgumentNullException(nameof(classId));

            if (_addItems.TryGetValue(classId.ToUpperInvariant(), out var item))
                return item;

            return null;
        }

        /// <summary>
        /// Gets the method associated with the specified class-ID.
        /// </summary>
        /// <param name="classId">The class-ID this method is registered under.</param>
        /// <returns>The method in case it can be found, nullreference otherwise.</returns>
        public ClientRegistryUpdateItem UpdateObjectForClassId(string classId)
        {
            if (string.IsNullOrEmpty(classId))
                throw new ArgumentNullException(nameof(classId));

            if (_updateItems.TryGetValue(classId.ToUpperInvariant(), out var item))
                return item;

            return null;
        }
        /// <summary>
        /// Gets the lookup method associated with the specified class-ID.
        /// </summary>
        /// <param name="classId">The class-ID this method is registered under.</param>
        /// <returns>The method in case it can be found, nullreference otherwise.</returns>
        public ClientRegistryLookupItem ObjectLookupForClassId(string classId)
        {
            if (string.IsNullOrEmpty(classId))
                throw new ArgumentNullException(nameof(classId));

            // An unknown class-ID returns null rather than throwing.
            if (_lookupItems.TryGetValue(classId.ToUpperInvariant(), out var item))
                return item;

            return null;
        }

        /// <summary>
        /// Initializes the registry.
        /// </summary>
        void
        InitializeLocked()
        {
            XmlDocument document = new XmlDocument();
            // The table is an embedded resource of this assembly, looked up by its full manifest
            // name. If the name does not match, the stream is null and XmlReader.Create throws, so
            // the registry cannot be built.
            using (var stream = GetType().Assembly.GetManifestResourceStream("ZenreNor.PlatformServices.Client.ClientRegistry.xml"))
            {
                // The settings are left at their defaults, so the embedded table is read with the
                // reader's standard checks.
                XmlReaderSettings settings = new XmlReaderSettings();

                using (XmlReader reader = XmlReader.Create(stream, settings))
                {
                    document.Load(reader);
                }
            }

            {
                // Each section is built into a local dictionary and assigned to its field only
                // once it is complete. The field therefore never holds a half-filled table.
                var dict = new Dictionary<string, ClientRegistryGetItem>(StringComparer.OrdinalIgnoreCase);
                // Only direct GetMethod children of the root ClientRegistry element are read.
                // Elements nested deeper are ignored.
                XmlNodeList nodes = document.SelectNodes("/ClientRegistry/GetMethod");
                foreach (XmlNode node in nodes)
                {
                    var item = ParseGetMethod((XmlElement)node);
                    // A class-ID may appear only once per method kind. A second entry with the
                    // same ID, even in different case, makes Add throw. That aborts the whole
                    // initialization.
                    dict.Add(item.ClassId, item);
                }
                _getItems = dict;
            }

            {
                var dict = new Dictionary<string, ClientRegistrySearchItem>(StringComparer.OrdinalIgnoreCase);
                // SearchMethod elements are read into their own table. A class-ID may also appear
                // under the other method kinds.
                XmlNodeList nodes = document.SelectNodes("/ClientRegistry/SearchMethod");
                foreach (XmlNode node in nodes)
                {
                    var item = ParseSearchMethod((XmlElement)node);
                    dict.Add(item.ClassId, item);
                }
                _searchItems = dict;
            }

            {
                var dict = new Dictionary<string, ClientRegistryAddItem>(StringComparer.OrdinalIgnoreCase);
                // AddMethod entries are kept apart from the other kinds, so the same class-ID may
                // appear here and in the Get table.
                XmlNodeList nodes = document.SelectNodes("/ClientRegistry/AddMethod");
                foreach (XmlNode node in nodes)
                {
                    var item = ParseAddMethod((XmlElement)node);
                    dict.Add(item.ClassId, item);
                }
                _addItems = dict;
            }

            {
                var dict = new Dictionary<string, ClientRegistryUpdateItem>(StringComparer.OrdinalIgnoreCase);
                // UpdateMethod entries are read into their own dictionary.
                XmlNodeList nodes = document.SelectNodes("/ClientRegistry/UpdateMethod");
                foreach (XmlNode node in nodes)
                {
                    var item = ParseUpdateMethod((XmlElement)node);
                    dict.Add(item.ClassId, item);
                }
                _updateItems = dict;
            }

            // new style lookup methods
            {
                var dict = new Dictionary<string, ClientRegistryLookupItem>(StringComparer.OrdinalIgnoreCase);
                // A table without LookupMethod elements leaves this dictionary empty, and every
                // lookup returns null.
                XmlNodeList nodes = document.SelectNodes("/ClientRegistry/LookupMethod");
                foreach (XmlNode node in nodes)
                {
                    var item = ParseLookupMethod((XmlElement)node);
                    dict.Add(item.ClassId, item);
                }
                _lookupItems = dict;
            }
        }

        ClientRegistryGetItem ParseGetMethod(XmlElement getMethodElement)
        {
            // Each element must carry classId, action, interface, method, asyncInterface and
            // asyncMethod. If one is missing, SelectSingleNode returns null and reading InnerText
            // throws a NullReferenceException.
            string classId = getMethodElement.SelectSingleNode("./@classId").InnerText;
            string serviceAction = getMethodElement.SelectSingleNode("./@action").InnerText;
            string interfaceName = getMethodElement.SelectSingleNode("./@interface").InnerText;
            string methodName = getMethodElement.SelectSingleNode("./@method").InnerText;
            string asyncInterfaceName = getMethodElement.SelectSingleNode("./@asyncInterface").InnerText;
            string asyncMethodName = getMethodElement.SelectSingleNode("./@asyncMethod").InnerText;

            // The interface name is resolved with Type.GetType and throwOnError set to true. A
            // name that cannot be resolved therefore throws here, before the null check.
            Type interfaceType = Type.GetType(interfaceName, true);
            if (interfaceType == null)
                throw new InvalidOperationException("Failed to load: " + interfaceName);

            Type asyncInterfaceType = Type.GetType(asyncInterfaceName, true);
            if (asyncInterfaceType == null)
                throw new InvalidOperationException("Failed to load: " + asyncInterfaceName);

            // The Get signature is fixed as (HiXObjectReference, ServiceViewOptions), matched
            // exactly on public instance methods. An overload with different parameters is not
            // found.
            MethodInfo method = interfaceType.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public, null, new Type[2] { typeof(HiXObjectReference), typeof(ServiceViewOptions) }, null);
            // The asynchronous method is matched against the same two parameter types as the
            // synchronous one. Only the interface and the method name may differ.
            MethodInfo asyncMethod = asyncInterfaceType.GetMethod(asyncMethodName, BindingFlags.Instance | BindingFlags.Public, null, new Type[2] { typeof(HiXObjectReference), typeof(ServiceViewOptions) }, null);

            // Both methods must resolve, or the whole registry load fails with
            // InvalidOperationException.
            if (method == null)			
                throw new InvalidOperationException("Failed to find method '" + methodName + "' in " + interfaceName);

            if (asyncMethod == null)
                throw new InvalidOperationException("Failed to find method '" + asyncMethodName + "' in " + asyncInterfaceName);

            return new ClientRegistryGetItem(classId, serviceAction, interfaceType, method, asyncInterfaceType, asyncMethod);
        }

        ClientRegistrySearchItem ParseSearchMethod(XmlElement searchMethodElement)
        {
            string classId = searchMethodElement.SelectSingleNode("./@classId").InnerText;
            string serviceAction = searchMethodElement.SelectSingleNode("./@action").InnerText;
            string interfaceName = searchMethodElement.SelectSingleNode("./@interface").InnerText;
            string methodName = searchMethodElement.SelectSingleNode("./@method").InnerText;
            string asyncInterfaceName = searchMethodElement.SelectSingleNode("./@asyncInterface").InnerText;
            string asyncMethodName = searchMethodElement.SelectSingleNode("./@asyncMethod").InnerText;

            // Type names must be resolvable from this assembly's context. An assembly-qualified
            // name is needed for types outside mscorlib and this assembly.
            Type interfaceType = Type.GetType(interfaceName, true);
            if (interfaceType == null)
                throw new InvalidOperationException("Failed to load: " + interfaceName);

            Type asyncInterfaceType = Type.GetType(asyncInterfaceName, true);
            if (asyncInterfaceType == null)
                throw new InvalidOperationException("Failed to load: " + asyncInterfaceName);

            // The Search signature is fixed as (string, ServiceQueryOptions).
            MethodInfo method = interfaceType.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public, null, new Type[2] { typeof(string), typeof(ServiceQueryOptions) }, null);
            MethodInfo asyncMethod = asyncInterfaceType.GetMethod(asyncMethodName, BindingFlags.Instance | BindingFlags.Public, null, new Type[2] { typeof(string), typeof(ServiceQueryOptions) }, null);

            if (method == null)
                throw new InvalidOperationException("Failed to find method '" + methodName + "' in " + interfaceName);

            if (asyncMethod == null)
                throw new InvalidOperationException("Failed to find method '" + asyncMethodName + "' in " + asyncInterfaceName);

            return new ClientRegistrySearchItem(classId, serviceAction, interfaceType, method, asyncInterfaceType, asyncMethod);
        }

        ClientRegistryAddItem ParseAddMethod(XmlElement getMethodElement)
        {
            string classId = getMethodElement.SelectSingleNode("./@classId").InnerText;
            string serviceAction = getMethodElement.SelectSingleNode("./@action").InnerText;
            string interfaceName = getMethodElement.SelectSingleNode("./@interface").InnerText;
            string methodName = getMethodElement.SelectSingleNode("./@method").InnerText;
            string asyncInterfaceName = getMethodElement.SelectSingleNode("./@asyncInterface").InnerText;
            string asyncMethodName = getMethodElement.SelectSingleNode("./@asyncMethod").InnerText;

            Type interfaceType = Type.GetType(interfaceName, true);
            if (interfaceType == null)
                throw new InvalidOperationException("Failed to load: " + interfaceName);

            Type asyncInterfaceType = Type.GetType(asyncInterfaceName, true);
            if (asyncInterfaceType == null)
                throw new InvalidOperationException("Failed to load: " + asyncInterfaceName);

            // The Add signature is fixed as (PostValues, ServiceViewOptions).
            MethodInfo method = interfaceType.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public, null, new Type[2] { typeof(PostValues), typeof(ServiceViewOptions) }, null);
            MethodInfo asyncMethod = asyncInterfaceType.GetMethod(asyncMethodName, BindingFlags.Instance | BindingFlags.Public, null, new Type[2] { typeof(PostValues), typeof(ServiceViewOptions) }, null);

            if (method == null)
                throw new InvalidOperationException("Failed to find method '" + methodName + "' in " + interfaceName);

            if (asyncMethod == null)
                throw new InvalidOperationException("Failed to find method '" + asyncMethodName + "' in " + asyncInterfaceName);

            return new ClientRegistryAddItem(classId, serviceAction, interfaceType, method, asyncInterfaceType, asyncMethod);
        }

        ClientRegistryUpdateItem ParseUpdateMethod(XmlElement getMethodElement)
        {
            string classId = getMethodElement.SelectSingleNode("./@classId").InnerText;
            string serviceAction = getMethodElement.SelectSingleNode("./@action").InnerText;
            string interfaceName = getMethodElement.SelectSingleNode("./@interface").InnerText;
            string methodName = getMethodElement.SelectSingleNode("./@method").InnerText;
            string asyncInterfaceName = getMethodElement.SelectSingleNode("./@asyncInterface").InnerText;
            string asyncMethodName = getMethodElement.SelectSingleNode("./@asyncMethod").InnerText;

            Type interfaceType = Type.GetType(interfaceName, true);
            if (interfaceType == null)
                throw new InvalidOperationException("Failed to load: " + interfaceName);

            Type asyncInterfaceType = Type.GetType(asyncInterfaceName, true);
            if (asyncInterfaceType == null)
                throw new InvalidOperationException("Failed to load: " + asyncInterfaceName);

            // The Update signature is fixed as (HiXObjectReference, PostValues,
            // ServiceViewOptions), in that order.
            MethodInfo method = interfaceType.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public, null, new Type[3] { typeof(HiXObjectReference), typeof(PostValues), typeof(ServiceViewOptions) }, null);
            MethodInfo asyncMethod = asyncInterfaceType.GetMethod(asyncMethodName, BindingFlags.Instance | BindingFlags.Public, null, new Type[3] { typeof(HiXObjectReference), typeof(PostValues), typeof(ServiceViewOptions) }, null);

            if (method == null)
                throw new InvalidOperationException("Failed to find method '" + methodName + "' in " + interfaceName);

            if (asyncMethod == null)
                throw new InvalidOperationException("Failed to find method '" + asyncMethodName + "' in " + asyncInterfaceName);

            return new ClientRegistryUpdateItem(classId, serviceAction, interfaceType, method, asyncInterfaceType, asyncMethod);
        }

        ClientRegistryLookupItem ParseLookupMethod(XmlElement getMethodElement)
        {
            string classId = getMethodElement.SelectSingleNode("./@classId").InnerText;
            string serviceAction = getMethodElement.SelectSingleNode("./@action").InnerText;
            string interfaceName = getMethodElement.SelectSingleNode("./@interface").InnerText;
            string methodName = getMethodElement.SelectSingleNode("./@method").InnerText;
            string asyncInterfaceName = getMethodElement.SelectSingleNode("./@asyncInterface").InnerText;
            string asyncMethodName = getMethodElement.SelectSingleNode("./@asyncMethod").InnerText;

            // Resolving the interface type can load the assembly that contains it as a side
            // effect.
            Type interfaceType = Type.GetType(interfaceName, true);
            if (interfaceType == null)
                throw new InvalidOperationException("Failed to load: " + interfaceName);

            Type asyncInterfaceType = Type.GetType(asyncInterfaceName, true);
            if (asyncInterfaceType == null)
                throw new InvalidOperationException("Failed to load: " + asyncInterfaceName);

            // The Lookup signature has seven parameters in this exact order: HiXObjectReference,
            // ViewIdentity, PostValues, string, string, LookupType, ServiceQueryOptions. Swapping
            // the two strings still matches, because only the types are compared.
            MethodInfo method = interfaceType.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public, null, new Type[7] { typeof(HiXObjectReference), typeof(ViewIdentity), typeof(PostValues), typeof(string), typeof(string), typeof(LookupType), typeof(ServiceQueryOptions) }, null);
            // The asynchronous lookup must have the same seven parameter types in the same order.
            MethodInfo asyncMethod = asyncInterfaceType.GetMethod(asyncMethodName, BindingFlags.Instance | BindingFlags.Public, null, new Type[7] { typeof(HiXObjectReference), typeof(ViewIdentity), typeof(PostValues), typeof(string), typeof(string), typeof(LookupType), typeof(ServiceQueryOptions) }, null);

            if (method == null)
                throw new InvalidOperationException("Failed to find method '" + methodName + "' in " + interfaceName);

            if (asyncMethod == null)
                throw new InvalidOperationException("Failed to find method '" + asyncMethodName + "' in " + asyncInterfaceName);

            return new ClientRegistryLookupItem(classId, serviceAction, interfaceType, method, asyncInterfaceType, asyncMethod);
        }
    }
}
