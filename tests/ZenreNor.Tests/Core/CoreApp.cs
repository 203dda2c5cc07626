using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Threading.Tasks;
using SQLite;
using Xunit;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Services;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.PlatformServices.Component.Interface.Cryptography;

namespace ZenreNor.Tests.Core
{
    /// <summary>
    /// The core tests share the process-wide <see cref="ServiceLocator.Default"/> and <see cref="ApplicationInfo"/>, so they run one at a time.
    /// </summary>
    [CollectionDefinition(CoreApp.Collection, DisableParallelization = true)]
    public sealed class CoreAppCollection { }

    /// <summary>
    /// Starts the mobile core once the way BaseApplication (008) does: the 005 services registered in the service locator,
    /// the MacAllan bridge initialized, and modules given to the extensibility service and the controller registry.
    /// Only the device (secure store, SQLite folder) and the services of parts outside the build (messaging, logging) are doubles.
    /// </summary>
    internal static class CoreApp
    {
        public const string Collection = "Core app";

        private static readonly Lazy<bool> Started = new Lazy<bool>(Start);

        public static void EnsureStarted() => _ = Started.Value;

        private static bool Start()
        {
            var device = new DeviceSqlite();
            try { _ = CryptoServiceProvider.Instance; } catch (InvalidOperationException) { CryptoServiceProvider.RegisterCryptoService(new DeviceCrypto()); }
            var locator = ServiceLocator.Default;
            locator.RegisterService<IMessagingService>(() => new SilentMessaging());
            locator.RegisterService<ILogService>(() => new SilentLog());
            locator.RegisterService<ISecureStorageService>(() => (ISecureStorageService)DeviceSecureStore.Create());
            locator.RegisterService<ISQLiteAsyncConnectionProvider>(() => device);
            locator.RegisterService(typeof(ILogServiceFactory), () => New("ZenreNor.Mobile.Core.Services.LogServiceFactory", device));
            locator.RegisterService(typeof(IRepositoryService), () => New("ZenreNor.Mobile.Core.Services.RepositoryService"));
            locator.RegisterService(typeof(IResourceService), () => New("ZenreNor.Mobile.Core.Services.ResourceService"));
            var extensibility = new ExtensibilityService();
            locator.RegisterService(Type("ZenreNor.Mobile.Core.Services.Interface.IExtensibilityService"), () => extensibility);
            locator.RegisterService<IEncryptionService>(() => new EncryptionService());
            locator.RegisterService(typeof(IEnrollmentService), () => New("ZenreNor.Mobile.Core.Services.EnrollmentService", New("ZenreNor.Mobile.Core.Services.ServerSessionService")));
            locator.RegisterService(typeof(ICacheService), () => New("ZenreNor.Mobile.Core.Services.HasCacheService", device));
            locator.RegisterService(typeof(IContextProvider), () => Type("ZenreNor.Framework.ContextProvider.ListContextProvider").GetProperty("Empty").GetValue(null));

            locator.GetService<IEnrollmentService>().SetSelectedEnvironment(new SelectedEnvironment("ward-env", "Ward", "https://hix.test/user"));
            SetUser("anna");

            Static("ZenreNor.MacAllan.Bridge.MacAllanMobileBridge", "Initialize");
            foreach (IModule module in new IModule[] { new CoreModule(), new TestModule() })
            {
                extensibility.RegisterModule(module);
                Static("ZenreNor.MacAllan.ActionControllerRegistry", "RegisterControllers", module);
            }
            return true;
        }

        public static void SetUser(string name)
        {
            typeof(ApplicationInfo).GetProperty(nameof(ApplicationInfo.CurrentUserName)).SetValue(null, name);
            typeof(ApplicationInfo).GetProperty(nameof(ApplicationInfo.CurrentUserId)).SetValue(null, name);
        }

        public static void SetOffline(bool offline) =>
            typeof(ApplicationInfo).GetProperty(nameof(ApplicationInfo.AppIsWorkingOffline)).SetValue(null, offline);

        private static Type Type(string name) => typeof(ServiceLocator).Assembly.GetType(name, true);

        /// <summary>Builds one of the core's internal services, as BaseApplication does with <c>new</c>.</summary>
        public static object New(string type, params object[] args) =>
            Activator.CreateInstance(Type(type), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, args, null);

        private static void Static(string type, string method, params object[] args) =>
            Type(type).GetMethod(method, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic, null, args.Select(a => a is IModule ? typeof(IModule) : a.GetType()).ToArray(), null)
                .Invoke(null, args);

        /// <summary>The test assembly's module: its controllers (e.g. <see cref="WardController"/>) are found as the app finds a module's.</summary>
        private sealed class TestModule : IModule
        {
            public void Register(IRepositoryService repositoryService, IResourceService resourceService) { }
        }

        /// <summary>The device's SQLite folder (the platform gives a path in the app's data).</summary>
        private sealed class DeviceSqlite : ISQLiteAsyncConnectionProvider
        {
            private readonly string _folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "htcore-" + Guid.NewGuid().ToString("N"))).FullName;

            public DeviceSqlite() => AppDomain.CurrentDomain.ProcessExit += (_, _) => { try { Directory.Delete(_folder, true); } catch (IOException) { } };

            public SQLiteAsyncConnection GetConnection(string filename) => new SQLiteAsyncConnection(GetDatabasePath(filename));

            public string GetDatabasePath(string filename) => Path.Combine(_folder, filename);
        }

        /// <summary>
        /// The device's secure store: strings under the scope prefix and key, as the platform keystore holds them. The encryption
        /// service asks for the core's internal secure storage interface, so the store is handed out through a proxy of it.
        /// </summary>
        public class DeviceSecureStore : DispatchProxy
        {
            private readonly ConcurrentDictionary<string, string> _store = new ConcurrentDictionary<string, string>();

            public static object Create() => DispatchProxy.Create(Type("ZenreNor.Mobile.Core.Services.Interface.IInternalSecureStorageService"), typeof(DeviceSecureStore));

            protected override object Invoke(MethodInfo method, object[] args)
            {
                // SaveItemAsync(key, value, scope, identifier); the other members take (key, scope).
                string Key() => ((StorageScope)args[method.Name == nameof(ISecureStorageService.SaveItemAsync) ? 2 : 1]).GetStoragePrefix() + "|" + args[0];
                switch (method.Name)
                {
                    case nameof(ISecureStorageService.SaveItemAsync):
                        _store[Key()] = (string)typeof(MobileJsonSerializer).GetMethod(nameof(MobileJsonSerializer.Serialize)).MakeGenericMethod(method.GetGenericArguments()).Invoke(null, new[] { args[1] });
                        return Task.CompletedTask;
                    case nameof(ISecureStorageService.GetItemAsync):
                    case nameof(ISecureStorageService.GetNonVersionedItemAsync):
                        Type type = method.GetGenericArguments()[0];
                        object value = _store.TryGetValue(Key(), out var json) ? json.Deserialize(type) : null;
                        return typeof(Task).GetMethod(nameof(Task.FromResult)).MakeGenericMethod(type).Invoke(null, new[] { value });
                    case nameof(ISecureStorageService.DeleteItemAsync):
                        _store.TryRemove(Key(), out _);
                        return Task.CompletedTask;
                    case "SecureStorageIndexExistsAsync": // asked before a new encryption key is made
                        return Task.FromResult(_store.ContainsKey(Key()));
                    default:
                        throw new NotSupportedException(method.Name);
                }
            }
        }

        /// <summary>The device's crypto service (Android's lives in the platform parts outside the build): SHA-256 and AES-CBC-PKCS7.</summary>
        private sealed class DeviceCrypto : ICryptoService, ICryptographicBuffer, ICryptographicEngine, IHashAlgorithmProvider, ISymmetricKeyAlgorithmProvider
        {
            private sealed class Key : ICryptographicKey
            {
                public byte[] Material;
                public string Algorithm => SymmetricAlgorithmNames.AesCbcPkcs7;
                public bool HasPrivateKey => false;
            }

            public ICryptographicBuffer CryptographicBuffer => this;
            public ICryptographicEngine CryptographicEngine => this;
            public string AlgorithmName => null;
            public ISymmetricKeyAlgorithmProvider OpenSymmetricAlgorithm(string algorithm) => this;
            public IHashAlgorithmProvider OpenHashAlgorithm(string algorithm) => this;
            public IAsymmetricKeyAlgorithmProvider OpenAsymmetricAlgorithm(string algorithm) => throw new NotSupportedException();
            public byte[] GenerateRandom(uint length) => RandomNumberGenerator.GetBytes((int)length);
            public byte[] HashData(byte[] data) => SHA256.HashData(data);
            public ICryptographicKey CreateSymmetricKey(byte[] keyMaterial) => new Key { Material = keyMaterial };
            public byte[] Encrypt(ICryptographicKey key, byte[] data, byte[] iv) { using var aes = Aes.Create(); aes.Key = ((Key)key).Material; return aes.EncryptCbc(data, iv); }
            public byte[] Decrypt(ICryptographicKey key, byte[] data, byte[] iv) { using var aes = Aes.Create(); aes.Key = ((Key)key).Material; return aes.DecryptCbc(data, iv); }
            public bool VerifySignature(ICryptographicKey key, byte[] data, byte[] signature) => throw new NotSupportedException();
            public byte[] Sign(ICryptographicKey key, byte[] data) => throw new NotSupportedException();
            public byte[] DeriveKeyMaterial(ICryptographicKey privateKey, ICryptographicKey peerKey) => throw new NotSupportedException();
        }

        /// <summary>The log service writes to a database with an upload scheduler (parts outside the build); here the lines are dropped.</summary>
        private sealed class SilentLog : ILogService
        {
            public void LogError(string message) { }
            public void LogException(Exception exception) { }
            public void LogException(Exception exception, string message) { }
            public void LogWarning(string message) { }
            public void LogWarning(string message, string stackTrace) { }
            public void LogNotice(string message) { }
            public void LogNotice(string message, string stackTrace) { }
            public void LogVerbose(string message) { }
            public Task<System.Collections.Generic.IEnumerable<PersistedLogItem>> GetLogItemsAsync() => Task.FromResult(Enumerable.Empty<PersistedLogItem>());
            public Task ClearAllLogsAsync() => Task.CompletedTask;
            public Task ClearLogsForCurrentSessionAsync() => Task.CompletedTask;
            public Task ClearLogsFromAsync(DateTime date) => Task.CompletedTask;
            public Task LogUnhandledExceptionAsync(Exception innerException) => Task.CompletedTask;
        }

        /// <summary>Part 007's messaging service is not in the build; nothing here listens.</summary>
        private sealed class SilentMessaging : IMessagingService
        {
            public void Send<TMessage>(TMessage message, object sender = null) where TMessage : IMessage { }
            public void Subscribe<TMessage>(object subscriber, Action<object, TMessage> callback, object sender = null) where TMessage : IMessage { }
            public void Subscribe<TMessage>(object subscriber, Action<TMessage> callback, object sender = null) where TMessage : IMessage { }
            public void Unsubscribe<TMessage>(object subscriber) where TMessage : IMessage { }
        }
    }
}
