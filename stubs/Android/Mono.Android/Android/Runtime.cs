// Stand-in for Android.Runtime of Mono.Android (the Java interop layer, the runtime's unhandled-exception hook and
// the resource id refresh) and for the device's storage: what the app writes and reads back lives in the folder
// named by ZENRENOR_DEVICE_DIR (".device" under the current directory when unset), created on first use.
using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Android.Runtime
{
    /// <summary>
    /// A Java object seen from .NET.
    /// </summary>
    public interface IJavaObject : IDisposable
    {
        /// <summary>The peer's handle; zero once released.</summary>
        IntPtr Handle { get; }
    }

    /// <summary>
    /// Java casts.
    /// </summary>
    public static class Extensions
    {
        /// <summary>The same Java object seen as another Java type; throws when it is not one.</summary>
        public static TResult JavaCast<TResult>(this IJavaObject instance) where TResult : class, IJavaObject
        {
            if (instance == null)
            {
                return null;
            }

            return instance as TResult ?? throw new InvalidCastException($"{instance.GetType()} is not a {typeof(TResult)}");
        }
    }

    /// <summary>
    /// Marks a parameter or return value whose int comes from a Java enum.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute
    {
    }

    /// <summary>
    /// Names the Resource class of an assembly; the application's one refreshes the libraries' ids.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class ResourceDesignerAttribute : Attribute
    {
        /// <summary>For the Resource class's full name.</summary>
        public ResourceDesignerAttribute(string fullName)
        {
            FullName = fullName;
        }

        /// <summary>The Resource class's full name.</summary>
        public string FullName { get; }

        /// <summary>Whether the assembly is the application's.</summary>
        public bool IsApplication { get; set; }
    }

    /// <summary>
    /// Refreshes the libraries' resource ids from the application's Resource class.
    /// </summary>
    public static class ResourceIdManager
    {
        private static bool _updated;
        private static Type _applicationResource;

        /// <summary>
        /// The application's Resource class: named by the loaded assembly marked with
        /// ResourceDesignerAttribute(IsApplication = true), or null when none is loaded.
        /// </summary>
        internal static Type ApplicationResource
        {
            get
            {
                if (_applicationResource == null)
                {
                    foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
                    {
                        var designer = assembly.GetCustomAttributes<ResourceDesignerAttribute>().FirstOrDefault(attribute => attribute.IsApplication);
                        if (designer != null)
                        {
                            _applicationResource = assembly.GetType(designer.FullName, true);
                            break;
                        }
                    }
                }

                return _applicationResource;
            }
        }

        /// <summary>
        /// Calls the application Resource class's UpdateIdValues once per process.
        /// </summary>
        public static void UpdateIdValues()
        {
            if (_updated)
            {
                return;
            }

            var method = ApplicationResource?.GetMethod("UpdateIdValues", BindingFlags.Public | BindingFlags.Static);
            if (method != null)
            {
                _updated = true;
                method.Invoke(null, null);
            }
        }
    }

    /// <summary>
    /// The runtime's hook for exceptions that reach the main loop unhandled.
    /// </summary>
    public static class AndroidEnvironment
    {
        /// <summary>
        /// Raised for an exception thrown by work on the main looper; when no handler sets Handled, the
        /// exception goes on and ends the process.
        /// </summary>
        public static event EventHandler<RaiseThrowableEventArgs> UnhandledExceptionRaiser;

        /// <summary>Offers the exception to the handlers; true when one handled it.</summary>
        internal static bool Raise(Exception exception)
        {
            var args = new RaiseThrowableEventArgs(exception);
            UnhandledExceptionRaiser?.Invoke(null, args);
            return args.Handled;
        }
    }

    /// <summary>
    /// An unhandled exception offered to the handlers.
    /// </summary>
    public sealed class RaiseThrowableEventArgs : EventArgs
    {
        /// <summary>For the exception.</summary>
        public RaiseThrowableEventArgs(Exception exception)
        {
            Exception = exception;
        }

        /// <summary>The exception.</summary>
        public Exception Exception { get; }

        /// <summary>Set by a handler that dealt with it.</summary>
        public bool Handled { get; set; }
    }

    /// <summary>
    /// The device's storage folder.
    /// </summary>
    internal static class DeviceStorage
    {
        /// <summary>The folder: ZENRENOR_DEVICE_DIR, or .device under the current directory; created here.</summary>
        internal static string Root
        {
            get
            {
                var root = Environment.GetEnvironmentVariable("ZENRENOR_DEVICE_DIR");
                if (string.IsNullOrEmpty(root))
                {
                    root = Path.Combine(Directory.GetCurrentDirectory(), ".device");
                }

                return Directory.CreateDirectory(root).FullName;
            }
        }

        /// <summary>A sub-folder of the device folder, created here.</summary>
        internal static string Folder(string name) => Directory.CreateDirectory(Path.Combine(Root, name)).FullName;
    }
}
