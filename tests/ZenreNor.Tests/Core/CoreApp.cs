using System;
using System.Linq;
using System.Reflection;
using Xunit;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Services;
using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.Tests.Core
{
    /// <summary>
    /// The core tests share the process-wide <see cref="ServiceLocator.Default"/> and <see cref="ApplicationInfo"/>, so they run one at a time.
    /// </summary>
    [CollectionDefinition(CoreApp.Collection, DisableParallelization = true)]
    public sealed class CoreAppCollection { }

    /// <summary>
    /// The mobile core as the app runs it: the fixture's signed-in app (its services in the service locator, the MacAllan
    /// bridge, its modules), with the test assembly's module given to the extensibility service and the controller registry.
    /// </summary>
    internal static class CoreApp
    {
        public const string Collection = "Core app";

        private static readonly Lazy<bool> Started = new Lazy<bool>(Start);

        public static void EnsureStarted() => _ = Started.Value;

        private static bool Start()
        {
            _ = new AppFixture();
            IModule module = new TestModule();
            ((ExtensibilityService)ServiceLocator.Default.GetService(Type("ZenreNor.Mobile.Core.Services.Interface.IExtensibilityService"))).RegisterModule(module);
            Static("ZenreNor.MacAllan.ActionControllerRegistry", "RegisterControllers", module);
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
    }
}
