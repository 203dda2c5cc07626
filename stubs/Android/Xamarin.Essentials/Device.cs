// Stand-in for the device queries of Xamarin.Essentials (MainThread, DeviceInfo, Connectivity, DeviceDisplay,
// Clipboard), answered as on Android from the Android stand-in: its main looper, build, display and clipboard.
// The launcher's device is online while its network is on (the launcher's "network on|off"); its display never turns.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Application = Android.App.Application;

namespace Xamarin.Essentials
{
    /// <summary>
    /// The main thread: the one that runs Android's main looper.
    /// </summary>
    public static class MainThread
    {
        /// <summary>
        /// Gets whether the caller runs on the main thread.
        /// </summary>
        public static bool IsMainThread => Looper.MyLooper() == Looper.MainLooper;
    }

    /// <summary>
    /// Describes the device.
    /// </summary>
    public static class DeviceInfo
    {
        /// <summary>
        /// Gets the device's model.
        /// </summary>
        public static string Model => Build.Model;
    }

    /// <summary>
    /// The state of the network: while the device's network is on, connected over ethernet with internet access; else none.
    /// </summary>
    public static class Connectivity
    {
        static Connectivity()
        {
            global::Android.Net.DeviceNetwork.Changed += (sender, e) => ConnectivityChanged?.Invoke(null, new ConnectivityChangedEventArgs(NetworkAccess, ConnectionProfiles));
        }

        /// <summary>
        /// Gets the network access: internet, or none.
        /// </summary>
        public static NetworkAccess NetworkAccess => global::Android.Net.DeviceNetwork.IsOn ? NetworkAccess.Internet : NetworkAccess.None;

        /// <summary>
        /// Gets the active connection kinds: ethernet, or none.
        /// </summary>
        public static IEnumerable<ConnectionProfile> ConnectionProfiles => global::Android.Net.DeviceNetwork.IsOn ? new[] { ConnectionProfile.Ethernet } : new ConnectionProfile[0];

        /// <summary>
        /// Raised when the device's network goes on or off.
        /// </summary>
        public static event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged;
    }

    /// <summary>
    /// Network access levels (the values are those of Xamarin.Essentials, which the callers were compiled against).
    /// </summary>
    public enum NetworkAccess
    {
        None = 1,
        Internet = 4
    }

    /// <summary>
    /// Connection kinds (the values are those of Xamarin.Essentials).
    /// </summary>
    public enum ConnectionProfile
    {
        Cellular = 2,
        Ethernet = 3,
        WiFi = 4
    }

    /// <summary>
    /// The new state of the connection.
    /// </summary>
    public class ConnectivityChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Creates the arguments of a change.
        /// </summary>
        public ConnectivityChangedEventArgs(NetworkAccess access, IEnumerable<ConnectionProfile> connectionProfiles)
        {
            NetworkAccess = access;
            ConnectionProfiles = connectionProfiles;
        }

        /// <summary>
        /// Gets the network access.
        /// </summary>
        public NetworkAccess NetworkAccess { get; }

        /// <summary>
        /// Gets the active connection kinds.
        /// </summary>
        public IEnumerable<ConnectionProfile> ConnectionProfiles { get; }
    }

    /// <summary>
    /// The display.
    /// </summary>
    public static class DeviceDisplay
    {
        /// <summary>
        /// Raised when the display turns, which it never does on the launcher's device.
        /// </summary>
        public static event EventHandler<DisplayInfoChangedEventArgs> MainDisplayInfoChanged;
    }

    /// <summary>
    /// The new state of the display.
    /// </summary>
    public class DisplayInfoChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the display's state.
        /// </summary>
        public DisplayInfo DisplayInfo { get; }
    }

    /// <summary>
    /// A display's state.
    /// </summary>
    public readonly struct DisplayInfo
    {
        /// <summary>
        /// Gets the orientation.
        /// </summary>
        public DisplayOrientation Orientation { get; }
    }

    /// <summary>
    /// Display orientations (the values are those of Xamarin.Essentials).
    /// </summary>
    public enum DisplayOrientation
    {
        Unknown = 0
    }

    /// <summary>
    /// The clipboard: Android's clipboard service.
    /// </summary>
    public static class Clipboard
    {
        /// <summary>
        /// Puts the text on the clipboard.
        /// </summary>
        public static Task SetTextAsync(string text)
        {
            var clipboard = (ClipboardManager)Application.Context.GetSystemService(Context.ClipboardService);
            clipboard.PrimaryClip = ClipData.NewPlainText("Text", text ?? string.Empty);
            return Task.CompletedTask;
        }
    }
}
