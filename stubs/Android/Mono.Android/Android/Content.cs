// Stand-in for Android.Content of Mono.Android (contexts, intents, broadcasts, clipboard, shared preferences) and
// Android.Content.PM/Res (the package read from the AndroidManifest.xml copied beside the app, permissions,
// resources looked up in the application's Resource class, the display). What the app writes and reads back
// (files, preferences, clipboard, granted permissions) is kept in the device folder (see Android.Runtime).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;

namespace Android.Content
{
    /// <summary>
    /// The application's environment: its package, resources, files, system services, activities and broadcasts.
    /// Every context of the process shares the one device and package.
    /// </summary>
    public abstract class Context : Java.Lang.Object
    {
        public const string KeyguardService = "keyguard";
        public const string ClipboardService = "clipboard";
        public const string InputMethodService = "input_method";
        public const string BluetoothService = "bluetooth";
        public const string CameraService = "camera";
        public const string LayoutInflaterService = "layout_inflater";
        public const string WindowService = "window";
        public const string DownloadService = "download";

        private static readonly Dictionary<string, Java.Lang.Object> Services = new Dictionary<string, Java.Lang.Object>();
        private static readonly List<(BroadcastReceiver Receiver, IntentFilter Filter, Context Context)> Receivers = new List<(BroadcastReceiver, IntentFilter, Context)>();

        /// <summary>
        /// Raised for every intent that starts an activity (StartActivity, StartActivityForResult): the launcher,
        /// standing in for the activity manager, follows it.
        /// </summary>
        public static event EventHandler<StartActivityEventArgs> ActivityStarting;

        /// <summary>The application's context.</summary>
        public virtual Context ApplicationContext => Android.App.Application.Context;

        /// <summary>The package's name, from the manifest.</summary>
        public string PackageName => AppManifest.Current.PackageName;

        /// <summary>The package manager.</summary>
        public PackageManager PackageManager => PackageManager.Instance;

        /// <summary>The application's description.</summary>
        public ApplicationInfo ApplicationInfo => new ApplicationInfo(PackageName);

        /// <summary>The application's resources.</summary>
        public virtual Resources Resources => Resources.Application;

        /// <summary>The theme.</summary>
        public Resources.Theme Theme => Resources.NewTheme();

        /// <summary>The application's assets.</summary>
        public AssetManager Assets => AssetManager.Instance;

        /// <summary>The content resolver.</summary>
        public ContentResolver ContentResolver => ContentResolver.Instance;

        /// <summary>Runs work on the main thread.</summary>
        public Java.Util.Concurrent.IExecutor MainExecutor => new MainThreadExecutor();

        /// <summary>The application's private files folder.</summary>
        public Java.IO.File FilesDir => new Java.IO.File(DeviceStorage.Folder("files"));

        /// <summary>The application's cache folder.</summary>
        public Java.IO.File CacheDir => new Java.IO.File(DeviceStorage.Folder("cache"));

        /// <summary>Starts an activity: the launcher follows the intent.</summary>
        public virtual void StartActivity(Intent intent) => OnActivityStarting(this, intent, -1);

        /// <summary>Tells the launcher an activity is to start.</summary>
        internal static void OnActivityStarting(Context context, Intent intent, int requestCode)
        {
            if (intent == null)
            {
                throw new ArgumentNullException(nameof(intent));
            }

            ActivityStarting?.Invoke(context, new StartActivityEventArgs(intent, requestCode));
        }

        /// <summary>A system service by name, or null for one the device lacks.</summary>
        public Java.Lang.Object GetSystemService(string name)
        {
            lock (Services)
            {
                if (!Services.TryGetValue(name, out var service))
                {
                    service = name switch
                    {
                        ClipboardService => new ClipboardManager(),
                        KeyguardService => new Android.App.KeyguardManager(),
                        InputMethodService => new Android.Views.InputMethods.InputMethodManager(),
                        BluetoothService => new Android.Bluetooth.BluetoothManager(),
                        CameraService => new Android.Hardware.Camera2.CameraManager(),
                        LayoutInflaterService => Android.Views.LayoutInflater.From(ApplicationContext),
                        WindowService => new Android.Views.WindowManager(),
                        DownloadService => new Android.App.DownloadManager(),
                        _ => null,
                    };
                    Services[name] = service;
                }

                return service;
            }
        }

        /// <summary>Whether the application holds a permission.</summary>
        public Permission CheckSelfPermission(string permission) => PermissionStore.IsGranted(permission) ? Permission.Granted : Permission.Denied;

        /// <summary>Registers a receiver for the broadcasts that match the filter.</summary>
        public Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
        {
            lock (Receivers)
            {
                Receivers.Add((receiver, filter, this));
            }

            return null;
        }

        /// <summary>Registers a receiver; the flags tell whether other apps may send to it.</summary>
        public Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter, ActivityFlags flags) => RegisterReceiver(receiver, filter);

        /// <summary>Unregisters a receiver; throws when it was not registered.</summary>
        public void UnregisterReceiver(BroadcastReceiver receiver)
        {
            lock (Receivers)
            {
                if (Receivers.RemoveAll(item => item.Receiver == receiver) == 0)
                {
                    throw new Java.Lang.IllegalArgumentException("Receiver not registered: " + receiver);
                }
            }
        }

        /// <summary>Delivers the intent, on the main thread, to every registered receiver whose filter matches.</summary>
        public void SendBroadcast(Intent intent)
        {
            List<(BroadcastReceiver Receiver, IntentFilter Filter, Context Context)> targets;
            lock (Receivers)
            {
                targets = Receivers.Where(item => item.Filter.Matches(intent)).ToList();
            }

            foreach (var target in targets)
            {
                Looper.MainLooper.Enqueue(() => target.Receiver.OnReceive(target.Context, intent), 0);
            }
        }

        /// <summary>Opens a file of the private files folder for writing.</summary>
        public Stream OpenFileOutput(string name, FileCreationMode mode) => new FileStream(GetFileStreamPath(name).Path, mode.HasFlag(FileCreationMode.Append) ? FileMode.Append : FileMode.Create, FileAccess.Write);

        /// <summary>The path of a file of the private files folder.</summary>
        public Java.IO.File GetFileStreamPath(string name) => new Java.IO.File(FilesDir, CheckFileName(name));

        /// <summary>Deletes a file of the private files folder; false when there was none.</summary>
        public bool DeleteFile(string name)
        {
            var path = GetFileStreamPath(name).Path;
            if (!File.Exists(path))
            {
                return false;
            }

            File.Delete(path);
            return true;
        }

        /// <summary>The named preferences, kept in the device folder's shared_prefs.</summary>
        public ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => SharedPreferences.Get(name);

        private static string CheckFileName(string name)
        {
            if (name.IndexOf(Path.DirectorySeparatorChar) >= 0 || name.IndexOf('/') >= 0)
            {
                throw new Java.Lang.IllegalArgumentException("File " + name + " contains a path separator");
            }

            return name;
        }

        /// <summary>
        /// Posts work to the main looper.
        /// </summary>
        private sealed class MainThreadExecutor : Java.Lang.Object, Java.Util.Concurrent.IExecutor
        {
            public void Execute(Java.Lang.IRunnable command) => Looper.MainLooper.Enqueue(command.Run, 0);
        }
    }

    /// <summary>
    /// A context that hands its calls to another.
    /// </summary>
    public class ContextWrapper : Context
    {
        /// <summary>Wraps a context.</summary>
        public ContextWrapper(Context @base)
        {
            BaseContext = @base;
        }

        /// <summary>The wrapped context.</summary>
        public Context BaseContext { get; }
    }

    /// <summary>
    /// An activity start for the launcher to follow.
    /// </summary>
    public sealed class StartActivityEventArgs : EventArgs
    {
        internal StartActivityEventArgs(Intent intent, int requestCode)
        {
            Intent = intent;
            RequestCode = requestCode;
        }

        /// <summary>What to start.</summary>
        public Intent Intent { get; }

        /// <summary>The code the result goes back with; -1 when no result is wanted.</summary>
        public int RequestCode { get; }
    }

    /// <summary>
    /// How a private file is opened.
    /// </summary>
    [Flags]
    public enum FileCreationMode
    {
        Private = 0,
        Append = 32768,
    }

    /// <summary>
    /// Intent and receiver flags.
    /// </summary>
    [Flags]
    public enum ActivityFlags
    {
        NewTask = 268435456,
    }

    /// <summary>
    /// Receiver registration flags.
    /// </summary>
    [Flags]
    public enum ReceiverFlags
    {
        Exported = 2,
    }

    /// <summary>
    /// A description of an operation: an activity to start (by type) or an action on data, with extras.
    /// </summary>
    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionGetContent = "android.intent.action.GET_CONTENT";
        public const string CategoryLauncher = "android.intent.category.LAUNCHER";
        public const string CategoryOpenable = "android.intent.category.OPENABLE";
        public const string ExtraAllowMultiple = "android.intent.extra.ALLOW_MULTIPLE";

        private readonly List<string> _categories = new List<string>();
        private Bundle _extras;

        /// <summary>For an action.</summary>
        public Intent(string action)
        {
            Action = action;
        }

        /// <summary>For an action on data.</summary>
        public Intent(string action, Android.Net.Uri uri) : this(action)
        {
            Data = uri;
        }

        /// <summary>For an activity of this application.</summary>
        public Intent(Context packageContext, Type type)
        {
            ActivityType = type ?? throw new ArgumentNullException(nameof(type));
        }

        /// <summary>The action, or null.</summary>
        public string Action { get; set; }

        /// <summary>The activity class to start, or null for an implicit intent.</summary>
        public Type ActivityType { get; }

        /// <summary>The data, or null.</summary>
        public Android.Net.Uri Data { get; private set; }

        /// <summary>The data's MIME type, or null.</summary>
        public string Type { get; private set; }

        /// <summary>The flags.</summary>
        public ActivityFlags Flags { get; private set; }

        /// <summary>The categories.</summary>
        public ICollection<string> Categories => _categories;

        /// <summary>The extras, or null when there are none.</summary>
        public Bundle Extras => _extras;

        /// <summary>Adds flags.</summary>
        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        /// <summary>Sets the data.</summary>
        public Intent SetData(Android.Net.Uri data)
        {
            Data = data;
            return this;
        }

        /// <summary>Sets the data's MIME type.</summary>
        public Intent SetType(string type)
        {
            Type = type;
            return this;
        }

        /// <summary>Adds a category.</summary>
        public Intent AddCategory(string category)
        {
            _categories.Add(category);
            return this;
        }

        /// <summary>Stores a string extra.</summary>
        public Intent PutExtra(string name, string value)
        {
            (_extras ??= new Bundle()).PutString(name, value);
            return this;
        }

        /// <summary>Stores a bool extra.</summary>
        public Intent PutExtra(string name, bool value) => PutExtra(name, value ? "true" : "false");

        /// <summary>The string extra, or null.</summary>
        public string GetStringExtra(string name) => _extras?.GetString(name);
    }

    /// <summary>
    /// Which broadcasts a receiver gets: an action and the categories an intent may carry.
    /// </summary>
    public class IntentFilter : Java.Lang.Object
    {
        private readonly string _action;
        private readonly List<string> _categories = new List<string>();

        /// <summary>For an action.</summary>
        public IntentFilter(string action)
        {
            _action = action;
        }

        /// <summary>Adds a category.</summary>
        public void AddCategory(string category) => _categories.Add(category);

        /// <summary>Whether the intent's action is the filter's and each of its categories is in the filter.</summary>
        internal bool Matches(Intent intent) => intent.Action == _action && intent.Categories.All(_categories.Contains);
    }

    /// <summary>
    /// Receives broadcast intents.
    /// </summary>
    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        /// <summary>Handles a broadcast, on the main thread.</summary>
        public abstract void OnReceive(Context context, Intent intent);
    }

    /// <summary>
    /// Declares a broadcast receiver in the manifest.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BroadcastReceiverAttribute : Attribute
    {
    }

    /// <summary>
    /// Gives access to content; here only the key for the system settings.
    /// </summary>
    public sealed class ContentResolver : Java.Lang.Object
    {
        internal static readonly ContentResolver Instance = new ContentResolver();

        private ContentResolver()
        {
        }

        /// <summary>Opens the content of a file: Uri (what the file picker answers).</summary>
        public System.IO.Stream OpenInputStream(Android.Net.Uri uri) => File.OpenRead(new System.Uri(uri.ToString()).LocalPath);
    }

    /// <summary>
    /// The clipboard: one plain-text clip, kept in the device folder's clipboard.txt.
    /// </summary>
    public sealed class ClipboardManager : Java.Lang.Object
    {
        internal ClipboardManager()
        {
        }

        /// <summary>Raised when the clip changes.</summary>
        public event EventHandler PrimaryClipChanged;

        private static string ClipFile => Path.Combine(DeviceStorage.Root, "clipboard.txt");

        /// <summary>Whether there is a clip.</summary>
        public bool HasPrimaryClip => File.Exists(ClipFile);

        /// <summary>The clip's description, or null.</summary>
        public ClipDescription PrimaryClipDescription => PrimaryClip?.Description;

        /// <summary>The clip, or null; setting it replaces it and tells the listeners.</summary>
        public ClipData PrimaryClip
        {
            get => HasPrimaryClip ? ClipData.NewPlainText(null, File.ReadAllText(ClipFile)) : null;
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(nameof(value));
                }

                File.WriteAllText(ClipFile, value.GetItemAt(0).Text ?? string.Empty);
                PrimaryClipChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// A clip: plain text here.
    /// </summary>
    public sealed class ClipData : Java.Lang.Object
    {
        private readonly Item _item;

        private ClipData(string label, string text)
        {
            Description = new ClipDescription(label, "text/plain");
            _item = new Item(text);
        }

        /// <summary>The clip's label and MIME types.</summary>
        public ClipDescription Description { get; }

        /// <summary>A plain-text clip.</summary>
        public static ClipData NewPlainText(string label, string text) => new ClipData(label, text);

        /// <summary>An item; a plain-text clip has one.</summary>
        public Item GetItemAt(int index) => index == 0 ? _item : throw new IndexOutOfRangeException();

        /// <summary>
        /// One item of a clip.
        /// </summary>
        public sealed class Item : Java.Lang.Object
        {
            internal Item(string text)
            {
                Text = text;
            }

            /// <summary>The text.</summary>
            public string Text { get; }
        }
    }

    /// <summary>
    /// A clip's label and MIME types.
    /// </summary>
    public sealed class ClipDescription : Java.Lang.Object
    {
        private readonly string _mimeType;

        internal ClipDescription(string label, string mimeType)
        {
            Label = label;
            _mimeType = mimeType;
        }

        /// <summary>The label.</summary>
        public string Label { get; }

        /// <summary>Whether the clip has the MIME type.</summary>
        public bool HasMimeType(string mimeType) => string.Equals(mimeType, _mimeType, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// A dialog as its buttons' listeners see it.
    /// </summary>
    public interface IDialogInterface : IJavaObject
    {
        /// <summary>Closes the dialog.</summary>
        void Dismiss();
    }

    /// <summary>
    /// Listens to a click on a dialog's button or item.
    /// </summary>
    public interface IDialogInterfaceOnClickListener : IJavaObject
    {
        /// <summary>The button (a DialogButtonType) or item index that was clicked.</summary>
        void OnClick(IDialogInterface dialog, int which);
    }

    /// <summary>
    /// The buttons of a dialog.
    /// </summary>
    public enum DialogButtonType
    {
        Positive = -1,
        Negative = -2,
        Neutral = -3,
    }

    /// <summary>
    /// A click on a dialog's button or item.
    /// </summary>
    public sealed class DialogClickEventArgs : EventArgs
    {
        internal DialogClickEventArgs(int which)
        {
            Which = which;
        }

        /// <summary>The button (a DialogButtonType) or item index.</summary>
        public int Which { get; }
    }

    /// <summary>
    /// Named preferences of the application.
    /// </summary>
    public interface ISharedPreferences : IJavaObject
    {
        /// <summary>All entries.</summary>
        IDictionary<string, object> All { get; }

        /// <summary>Whether the key has a value.</summary>
        bool Contains(string key);

        /// <summary>A string, or the default.</summary>
        string GetString(string key, string defValue);

        /// <summary>A bool, or the default.</summary>
        bool GetBoolean(string key, bool defValue);

        /// <summary>An int, or the default.</summary>
        int GetInt(string key, int defValue);

        /// <summary>A long, or the default.</summary>
        long GetLong(string key, long defValue);

        /// <summary>A float, or the default.</summary>
        float GetFloat(string key, float defValue);

        /// <summary>Starts changes.</summary>
        ISharedPreferencesEditor Edit();
    }

    /// <summary>
    /// Changes to preferences, stored on Commit or Apply.
    /// </summary>
    public interface ISharedPreferencesEditor : IJavaObject
    {
        /// <summary>Sets a string.</summary>
        ISharedPreferencesEditor PutString(string key, string value);

        /// <summary>Sets a bool.</summary>
        ISharedPreferencesEditor PutBoolean(string key, bool value);

        /// <summary>Sets an int.</summary>
        ISharedPreferencesEditor PutInt(string key, int value);

        /// <summary>Sets a long.</summary>
        ISharedPreferencesEditor PutLong(string key, long value);

        /// <summary>Sets a float.</summary>
        ISharedPreferencesEditor PutFloat(string key, float value);

        /// <summary>Removes a key.</summary>
        ISharedPreferencesEditor Remove(string key);

        /// <summary>Removes every key (before the puts of this editor).</summary>
        ISharedPreferencesEditor Clear();

        /// <summary>Stores the changes; true when written.</summary>
        bool Commit();

        /// <summary>Stores the changes.</summary>
        void Apply();
    }

    /// <summary>
    /// Preferences kept as Android keeps them: shared_prefs/NAME.xml, a map of typed entries.
    /// </summary>
    internal sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        private static readonly Dictionary<string, SharedPreferences> Opened = new Dictionary<string, SharedPreferences>();
        private readonly string _file;
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        private SharedPreferences(string name)
        {
            _file = Path.Combine(DeviceStorage.Folder("shared_prefs"), name + ".xml");
            if (File.Exists(_file))
            {
                foreach (var entry in XDocument.Load(_file).Root.Elements())
                {
                    var key = (string)entry.Attribute("name");
                    var text = (string)entry.Attribute("value") ?? entry.Value;
                    _values[key] = entry.Name.LocalName switch
                    {
                        "boolean" => bool.Parse(text),
                        "int" => int.Parse(text, System.Globalization.CultureInfo.InvariantCulture),
                        "long" => long.Parse(text, System.Globalization.CultureInfo.InvariantCulture),
                        "float" => (object)float.Parse(text, System.Globalization.CultureInfo.InvariantCulture),
                        _ => text,
                    };
                }
            }
        }

        internal static SharedPreferences Get(string name)
        {
            lock (Opened)
            {
                if (!Opened.TryGetValue(name, out var preferences))
                {
                    Opened[name] = preferences = new SharedPreferences(name);
                }

                return preferences;
            }
        }

        public IDictionary<string, object> All
        {
            get
            {
                lock (_values)
                {
                    return new Dictionary<string, object>(_values);
                }
            }
        }

        public bool Contains(string key)
        {
            lock (_values)
            {
                return _values.ContainsKey(key);
            }
        }

        public string GetString(string key, string defValue) => Get(key, defValue);

        public bool GetBoolean(string key, bool defValue) => Get(key, defValue);

        public int GetInt(string key, int defValue) => Get(key, defValue);

        public long GetLong(string key, long defValue) => Get(key, defValue);

        public float GetFloat(string key, float defValue) => Get(key, defValue);

        public ISharedPreferencesEditor Edit() => new Editor(this);

        private T Get<T>(string key, T defValue)
        {
            lock (_values)
            {
                if (!_values.TryGetValue(key, out var value))
                {
                    return defValue;
                }

                return value is T typed ? typed : throw new InvalidCastException($"Preference {key} is a {value.GetType().Name}, not a {typeof(T).Name}");
            }
        }

        private void Store(bool clear, List<string> removed, Dictionary<string, object> put)
        {
            lock (_values)
            {
                if (clear)
                {
                    _values.Clear();
                }

                removed.ForEach(key => _values.Remove(key));
                foreach (var pair in put)
                {
                    _values[pair.Key] = pair.Value;
                }

                var map = new XElement("map", _values.Select(pair => pair.Value switch
                {
                    string text => new XElement("string", new XAttribute("name", pair.Key), text),
                    bool flag => new XElement("boolean", new XAttribute("name", pair.Key), new XAttribute("value", flag ? "true" : "false")),
                    _ => new XElement(pair.Value is int ? "int" : pair.Value is long ? "long" : "float", new XAttribute("name", pair.Key),
                        new XAttribute("value", Convert.ToString(pair.Value, System.Globalization.CultureInfo.InvariantCulture))),
                }));
                new XDocument(map).Save(_file);
            }
        }

        /// <summary>
        /// Collects changes until Commit or Apply.
        /// </summary>
        private sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            private readonly SharedPreferences _preferences;
            private readonly Dictionary<string, object> _put = new Dictionary<string, object>();
            private readonly List<string> _removed = new List<string>();
            private bool _clear;

            internal Editor(SharedPreferences preferences)
            {
                _preferences = preferences;
            }

            public ISharedPreferencesEditor PutString(string key, string value) => value == null ? Remove(key) : Put(key, value);

            public ISharedPreferencesEditor PutBoolean(string key, bool value) => Put(key, value);

            public ISharedPreferencesEditor PutInt(string key, int value) => Put(key, value);

            public ISharedPreferencesEditor PutLong(string key, long value) => Put(key, value);

            public ISharedPreferencesEditor PutFloat(string key, float value) => Put(key, value);

            public ISharedPreferencesEditor Remove(string key)
            {
                _put.Remove(key);
                _removed.Add(key);
                return this;
            }

            public ISharedPreferencesEditor Clear()
            {
                _clear = true;
                return this;
            }

            public bool Commit()
            {
                _preferences.Store(_clear, _removed, _put);
                _clear = false;
                _removed.Clear();
                _put.Clear();
                return true;
            }

            public void Apply() => Commit();

            private ISharedPreferencesEditor Put(string key, object value)
            {
                _removed.Remove(key);
                _put[key] = value;
                return this;
            }
        }
    }
}

namespace Android.Content.PM
{
    /// <summary>
    /// Whether a permission is held.
    /// </summary>
    public enum Permission
    {
        Granted = 0,
        Denied = -1,
    }

    /// <summary>
    /// Configuration changes an activity handles itself.
    /// </summary>
    [Flags]
    public enum ConfigChanges
    {
        Orientation = 128,
        ScreenSize = 1024,
    }

    /// <summary>
    /// How an activity is launched.
    /// </summary>
    public enum LaunchMode
    {
        Multiple = 0,
        SingleTop = 1,
        SingleTask = 2,
        SingleInstance = 3,
    }

    /// <summary>
    /// What package information to include.
    /// </summary>
    [Flags]
    public enum PackageInfoFlags
    {
        Activities = 1,
    }

    /// <summary>
    /// An installed package's version.
    /// </summary>
    public sealed class PackageInfo : Java.Lang.Object
    {
        internal PackageInfo(string versionName)
        {
            VersionName = versionName;
        }

        /// <summary>The version shown to users.</summary>
        public string VersionName { get; }
    }

    /// <summary>
    /// The application's description.
    /// </summary>
    public sealed class ApplicationInfo : Java.Lang.Object
    {
        internal ApplicationInfo(string packageName)
        {
            PackageName = packageName;
        }

        /// <summary>The package's name.</summary>
        public string PackageName { get; }
    }

    /// <summary>
    /// An activity that can handle an intent.
    /// </summary>
    public sealed class ResolveInfo : Java.Lang.Object
    {
        internal ResolveInfo(Type activityType)
        {
            ActivityType = activityType;
        }

        /// <summary>The activity's type.</summary>
        internal Type ActivityType { get; }
    }

    /// <summary>
    /// The installed packages: only the application itself, as its manifest declares it; the device's hardware features
    /// are a microphone (the audio recorder stand-in records silence) and, while it sees a picture, a camera
    /// (<see cref="Android.Hardware.DeviceCamera"/>); no bluetooth or fingerprint reader.
    /// </summary>
    public sealed class PackageManager : Java.Lang.Object
    {
        public const string FeatureCamera = "android.hardware.camera";
        public const string FeatureCameraFront = "android.hardware.camera.front";
        public const string FeatureMicrophone = "android.hardware.microphone";

        internal static readonly PackageManager Instance = new PackageManager();

        private PackageManager()
        {
        }

        /// <summary>A package's information; only the application's package is installed.</summary>
        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            var manifest = AppManifest.Current;
            if (packageName != manifest.PackageName)
            {
                throw new NameNotFoundException(packageName);
            }

            return new PackageInfo(manifest.VersionName);
        }

        /// <summary>Whether the device has a hardware feature: the microphone, and the camera while it sees a picture.</summary>
        public bool HasSystemFeature(string name) => name == FeatureMicrophone || (name == FeatureCamera && Android.Hardware.DeviceCamera.IsPresent);

        /// <summary>The activity that would handle the intent: one of the application's, named by type; null otherwise.</summary>
        public ResolveInfo ResolveActivity(Intent intent, PackageInfoFlags flags)
        {
            var type = intent.ActivityType;
            return type != null && AppManifest.Current.Activities.Contains(type.FullName) ? new ResolveInfo(type) : null;
        }

        /// <summary>The intent that starts a package's launcher activity, or null.</summary>
        public Intent GetLaunchIntentForPackage(string packageName)
        {
            var manifest = AppManifest.Current;
            if (packageName != manifest.PackageName || manifest.LauncherActivity == null)
            {
                return null;
            }

            var type = FindType(manifest.LauncherActivity) ?? throw new TypeLoadException("Activity type not found beside the app: " + manifest.LauncherActivity);
            var intent = new Intent(Android.App.Application.Context, type) { Action = Intent.ActionMain };
            intent.AddCategory(Intent.CategoryLauncher);
            return intent;
        }

        /// <summary>A type of the app by full name: in a loaded assembly, else in one of the assemblies beside the app.</summary>
        private static Type FindType(string fullName)
        {
            var type = AppDomain.CurrentDomain.GetAssemblies().Select(assembly => assembly.GetType(fullName)).FirstOrDefault(item => item != null);
            foreach (var path in type == null ? Directory.GetFiles(AppContext.BaseDirectory, "*.dll") : new string[0])
            {
                try
                {
                    type = Assembly.Load(AssemblyName.GetAssemblyName(path)).GetType(fullName);
                }
                catch (BadImageFormatException)
                {
                }

                if (type != null)
                {
                    break;
                }
            }

            return type;
        }

        /// <summary>
        /// No such package.
        /// </summary>
        public sealed class NameNotFoundException : Java.Lang.Exception
        {
            internal NameNotFoundException(string name) : base(name)
            {
            }
        }
    }

    /// <summary>
    /// The application's AndroidManifest.xml, read from beside the app: package, version, permissions, activities.
    /// </summary>
    internal sealed class AppManifest
    {
        private static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";
        private static AppManifest _current;

        private AppManifest(XDocument document)
        {
            var root = document.Root;
            PackageName = (string)root.Attribute("package");
            VersionName = (string)root.Attribute(AndroidNs + "versionName");
            Permissions = root.Elements("uses-permission").Select(element => (string)element.Attribute(AndroidNs + "name")).ToList();
            var activities = root.Element("application")?.Elements("activity").ToList() ?? new List<XElement>();
            Activities = activities.Select(element => (string)element.Attribute(AndroidNs + "name")).ToList();
            LauncherActivity = activities
                .Where(element => element.Descendants("category").Any(category => (string)category.Attribute(AndroidNs + "name") == Intent.CategoryLauncher))
                .Select(element => (string)element.Attribute(AndroidNs + "name"))
                .FirstOrDefault();
        }

        internal static AppManifest Current
        {
            get
            {
                if (_current == null)
                {
                    var path = Path.Combine(AppContext.BaseDirectory, "AndroidManifest.xml");
                    if (!File.Exists(path))
                    {
                        throw new FileNotFoundException("The application's AndroidManifest.xml is not beside it", path);
                    }

                    _current = new AppManifest(XDocument.Load(path));
                }

                return _current;
            }
        }

        internal string PackageName { get; }

        internal string VersionName { get; }

        internal IReadOnlyList<string> Permissions { get; }

        internal IReadOnlyList<string> Activities { get; }

        internal string LauncherActivity { get; }
    }

    /// <summary>
    /// The permissions of the application: those the manifest declares; the dangerous ones only once the user
    /// granted them at run time (kept in the device folder's permissions.txt).
    /// </summary>
    internal static class PermissionStore
    {
        private static readonly string[] Dangerous =
        {
            Android.Manifest.Permission.AccessCoarseLocation, Android.Manifest.Permission.AccessFineLocation, Android.Manifest.Permission.BluetoothConnect,
            Android.Manifest.Permission.BluetoothScan, Android.Manifest.Permission.Camera, Android.Manifest.Permission.RecordAudio,
        };

        private static string StoreFile => Path.Combine(DeviceStorage.Root, "permissions.txt");

        internal static bool IsGranted(string permission)
        {
            if (!AppManifest.Current.Permissions.Contains(permission))
            {
                return false;
            }

            lock (typeof(PermissionStore))
            {
                return !Dangerous.Contains(permission) || (File.Exists(StoreFile) && File.ReadAllLines(StoreFile).Contains(permission));
            }
        }

        /// <summary>The user's answer to a request: each declared permission is allowed, the others denied.</summary>
        internal static Permission Request(string permission)
        {
            if (!AppManifest.Current.Permissions.Contains(permission))
            {
                return Permission.Denied;
            }

            lock (typeof(PermissionStore))
            {
                if (!IsGranted(permission))
                {
                    File.AppendAllLines(StoreFile, new[] { permission });
                }
            }

            return Permission.Granted;
        }
    }
}

namespace Android.Content.Res
{
    /// <summary>
    /// The screen's orientation.
    /// </summary>
    public enum Orientation
    {
        Undefined = 0,
        Portrait = 1,
        Landscape = 2,
    }

    /// <summary>
    /// The device configuration.
    /// </summary>
    public sealed class Configuration : Java.Lang.Object
    {
        /// <summary>The orientation: portrait.</summary>
        public Orientation Orientation => Orientation.Portrait;
    }

    /// <summary>
    /// The application's resources: ids looked up by name in the application's Resource class (from the
    /// framework's table for "android:" names) and the display of a 1080x2400 px phone at 420 dpi.
    /// </summary>
    public sealed class Resources : Java.Lang.Object
    {
        internal static readonly Resources Application = new Resources();

        /// <summary>Framework resources the app names that the public Android.Resource class lacks.</summary>
        private static readonly Dictionary<string, int> FrameworkIds = new Dictionary<string, int>
        {
            ["id/search_src_text"] = 0x01020360,
            ["id/search_plate"] = 0x01020361,
            ["dimen/status_bar_height"] = 0x01050092,
        };

        /// <summary>Framework dimensions, in dp.</summary>
        private static readonly Dictionary<int, float> FrameworkDimensions = new Dictionary<int, float>
        {
            [0x01050092] = 24f,
            [Android.Resource.Attribute.ActionBarSize] = 56f,
        };

        private static readonly Dictionary<string, string> TypeClasses = new Dictionary<string, string>
        {
            ["attr"] = "Attribute",
            ["dimen"] = "Dimension",
            ["drawable"] = "Drawable",
            ["id"] = "Id",
            ["layout"] = "Layout",
            ["string"] = "String",
            ["style"] = "Style",
            ["xml"] = "Xml",
        };

        private Resources()
        {
        }

        /// <summary>The display.</summary>
        public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics();

        /// <summary>The configuration.</summary>
        public Configuration Configuration { get; } = new Configuration();

        /// <summary>A resource's id by name ("type/name" or "package:type/name" when type and package are null); 0 when none.</summary>
        public int GetIdentifier(string name, string defType, string defPackage)
        {
            var package = defPackage;
            var colon = name.IndexOf(':');
            if (colon >= 0)
            {
                package = name.Substring(0, colon);
                name = name.Substring(colon + 1);
            }

            var slash = name.IndexOf('/');
            var type = defType;
            if (slash >= 0)
            {
                type = name.Substring(0, slash);
                name = name.Substring(slash + 1);
            }

            if (type == null || !TypeClasses.TryGetValue(type, out var className))
            {
                return 0;
            }

            if (package == "android")
            {
                return FrameworkIds.TryGetValue(type + "/" + name, out var id) ? id : GetField(typeof(Android.Resource), className, name);
            }

            return package == null || package == AppManifest.Current.PackageName ? GetField(ResourceIdManager.ApplicationResource, className, name) : 0;
        }

        /// <summary>The name ("type/name") of an application resource id, or null.</summary>
        internal static string GetName(int id)
        {
            var resource = ResourceIdManager.ApplicationResource;
            foreach (var pair in TypeClasses)
            {
                var field = resource?.GetNestedType(pair.Value)?.GetFields(BindingFlags.Public | BindingFlags.Static)
                    .FirstOrDefault(item => item.FieldType == typeof(int) && (int)item.GetValue(null) == id);
                if (field != null)
                {
                    return pair.Key + "/" + field.Name;
                }
            }

            return null;
        }

        /// <summary>A dimension in pixels, rounded; throws for an unknown id.</summary>
        public int GetDimensionPixelSize(int id) => (int)Math.Round(GetDimension(id));

        internal float GetDimension(int id) => FrameworkDimensions.TryGetValue(id, out var dp)
            ? dp * DisplayMetrics.Density
            : throw new NotFoundException("Resource ID #0x" + id.ToString("x"));

        /// <summary>A new theme.</summary>
        public Theme NewTheme() => new Theme(this);

        private static int GetField(Type resource, string className, string name)
        {
            var field = resource?.GetNestedType(className)?.GetField(name, BindingFlags.Public | BindingFlags.Static);
            return field != null && field.FieldType == typeof(int) ? (int)field.GetValue(null) : 0;
        }

        /// <summary>
        /// A theme: resolves attributes.
        /// </summary>
        public sealed class Theme : Java.Lang.Object
        {
            private readonly Resources _resources;

            internal Theme(Resources resources)
            {
                _resources = resources;
            }

            /// <summary>The values of the attributes in this theme.</summary>
            public TypedArray ObtainStyledAttributes(int[] attrs) => new TypedArray(_resources, attrs);
        }

        /// <summary>
        /// No resource with that id.
        /// </summary>
        public sealed class NotFoundException : Java.Lang.RuntimeException
        {
            internal NotFoundException(string message) : base(message)
            {
            }
        }
    }

    /// <summary>
    /// Attribute values resolved by a theme.
    /// </summary>
    public sealed class TypedArray : Java.Lang.Object
    {
        private readonly Resources _resources;
        private readonly int[] _attrs;
        private bool _recycled;

        internal TypedArray(Resources resources, int[] attrs)
        {
            _resources = resources;
            _attrs = attrs;
        }

        /// <summary>The dimension at the index, in pixels, or the default when the theme has none.</summary>
        public float GetDimension(int index, float defValue)
        {
            if (_recycled)
            {
                throw new Java.Lang.RuntimeException("Cannot make calls to a recycled instance!");
            }

            try
            {
                return _resources.GetDimension(_attrs[index]);
            }
            catch (Resources.NotFoundException)
            {
                return defValue;
            }
        }

        /// <summary>Gives the array back; it may not be used afterwards.</summary>
        public void Recycle() => _recycled = true;
    }

    /// <summary>
    /// The application's assets: the files under Assets beside the app.
    /// </summary>
    public sealed class AssetManager : Java.Lang.Object
    {
        internal static readonly AssetManager Instance = new AssetManager();

        private AssetManager()
        {
        }

        /// <summary>Opens an asset.</summary>
        public Stream Open(string fileName)
        {
            var path = Path.Combine(AppContext.BaseDirectory, "Assets", fileName);
            if (!File.Exists(path))
            {
                throw new Java.IO.FileNotFoundException(fileName);
            }

            return File.OpenRead(path);
        }
    }
}
