// Stand-in for Android.App of Mono.Android: the application, activities (with the lifecycle calls a launcher makes
// in Android's place), dialogs (which keep a view tree the launcher can show and tap) and a few system services.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    /// <summary>
    /// Declares an activity in the manifest.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        /// <summary>The title.</summary>
        public string Label { get; set; }

        /// <summary>The icon resource.</summary>
        public string Icon { get; set; }

        /// <summary>The theme resource.</summary>
        public string Theme { get; set; }

        /// <summary>Whether the launcher starts it.</summary>
        public bool MainLauncher { get; set; }

        /// <summary>Whether it leaves the back stack once left.</summary>
        public bool NoHistory { get; set; }

        /// <summary>How it is launched.</summary>
        public LaunchMode LaunchMode { get; set; }

        /// <summary>The configuration changes it handles itself.</summary>
        public ConfigChanges ConfigurationChanges { get; set; }
    }

    /// <summary>
    /// The result of an activity started for a result.
    /// </summary>
    public enum Result
    {
        Canceled = 0,
        Ok = -1,
        FirstUser = 1,
    }

    /// <summary>
    /// The application: the process's context. Made on first use, as the runtime starts; like Xamarin.Android's
    /// runtime it points the Personal folder (HOME, and XDG_DOCUMENTS_DIR, which .NET reads for it on Linux) at the
    /// files folder and TMPDIR at the cache folder.
    /// </summary>
    public class Application : ContextWrapper
    {
        private static Application _current;

        /// <summary>Creates the application.</summary>
        public Application() : base(null)
        {
        }

        /// <summary>The application's context.</summary>
        public static Context Context
        {
            get
            {
                if (_current == null)
                {
                    _current = new Application();
                    System.Environment.SetEnvironmentVariable("HOME", _current.FilesDir.Path);
                    System.Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", _current.FilesDir.Path);
                    System.Environment.SetEnvironmentVariable("TMPDIR", _current.CacheDir.Path);
                }

                return _current;
            }
        }
    }

    /// <summary>
    /// A screen of the application. Android calls the lifecycle methods; here the launcher does, through the
    /// Perform methods.
    /// </summary>
    public class Activity : ContextWrapper
    {
        private Window _window;

        /// <summary>Creates the activity in the application's context.</summary>
        public Activity() : base(Application.Context)
        {
        }

        /// <summary>The intent that started it.</summary>
        public Intent Intent { get; set; }

        /// <summary>The application.</summary>
        public Application Application => (Application)Application.Context;

        /// <summary>The activity's window.</summary>
        public Window Window => _window ??= new Window(this);

        /// <summary>The window manager.</summary>
        public IWindowManager WindowManager => (IWindowManager)GetSystemService(WindowService);

        /// <summary>Whether Finish was called.</summary>
        public bool IsFinishing { get; private set; }

        /// <summary>Whether OnDestroy has run.</summary>
        public bool IsDestroyed { get; private set; }

        /// <summary>Called when the activity is created.</summary>
        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        /// <summary>Called when it becomes visible.</summary>
        protected virtual void OnStart()
        {
        }

        /// <summary>Called when it comes to the foreground.</summary>
        protected virtual void OnResume()
        {
        }

        /// <summary>Called when it leaves the foreground.</summary>
        protected virtual void OnPause()
        {
        }

        /// <summary>Called when it is no longer visible.</summary>
        protected virtual void OnStop()
        {
        }

        /// <summary>Called before it is destroyed.</summary>
        protected virtual void OnDestroy()
        {
            IsDestroyed = true;
        }

        /// <summary>Called with the result of an activity started for a result.</summary>
        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
        }

        /// <summary>Called with the answer to a permission request.</summary>
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
        }

        /// <summary>Called for the back key; by default finishes the activity.</summary>
        public virtual void OnBackPressed() => Finish();

        /// <summary>Creates the activity (launcher).</summary>
        public void PerformCreate(Bundle savedInstanceState) => OnCreate(savedInstanceState);

        /// <summary>Starts it (launcher).</summary>
        public void PerformStart() => OnStart();

        /// <summary>Resumes it (launcher).</summary>
        public void PerformResume() => OnResume();

        /// <summary>Pauses it (launcher).</summary>
        public void PerformPause() => OnPause();

        /// <summary>Stops it (launcher).</summary>
        public void PerformStop() => OnStop();

        /// <summary>Destroys it (launcher).</summary>
        public void PerformDestroy() => OnDestroy();

        /// <summary>Hands it the result of an activity it started for a result (launcher).</summary>
        public void DispatchActivityResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);

        /// <summary>Closes the activity: the launcher then pauses, stops and destroys it.</summary>
        public virtual void Finish() => IsFinishing = true;

        /// <summary>Starts an activity whose result comes back through OnActivityResult with the code.</summary>
        public void StartActivityForResult(Intent intent, int requestCode) => OnActivityStarting(this, intent, requestCode);

        /// <summary>Runs the action on the main thread: now when called there, else posted to the main looper.</summary>
        public void RunOnUiThread(Action action)
        {
            if (Looper.MainLooper.IsCurrentThread)
            {
                action();
            }
            else
            {
                Looper.MainLooper.Enqueue(action, 0);
            }
        }

        /// <summary>
        /// Asks the user for permissions; the answer (each permission the manifest declares is allowed, the others
        /// denied) comes later on the main thread through OnRequestPermissionsResult.
        /// </summary>
        public void RequestPermissions(string[] permissions, int requestCode)
        {
            Looper.MainLooper.Enqueue(() => OnRequestPermissionsResult(requestCode, permissions, permissions.Select(PermissionStore.Request).ToArray()), 0);
        }

        /// <summary>
        /// Raised by MoveTaskToBack: the launcher, standing in for the activity manager, takes the task to the
        /// background (pauses and stops its activity).
        /// </summary>
        public static event EventHandler TaskMovingToBack;

        /// <summary>Moves the task to the background: the activity is paused and stopped (by the launcher when it listens).</summary>
        public bool MoveTaskToBack(bool nonRoot)
        {
            if (TaskMovingToBack != null)
            {
                TaskMovingToBack(this, EventArgs.Empty);
                return true;
            }

            Looper.MainLooper.Enqueue(() =>
            {
                PerformPause();
                PerformStop();
            }, 0);
            return true;
        }

        /// <summary>Shows a view as the activity's content.</summary>
        public virtual void SetContentView(View view) => Window.SetContentView(view);

        /// <summary>The content view with the id, or null.</summary>
        public View FindViewById(int id) => Window.DecorView.FindViewById(id);

        /// <summary>The content view with the id, as T, or null.</summary>
        public T FindViewById<T>(int id) where T : View => FindViewById(id) as T;
    }

    /// <summary>
    /// A window over the activity. Each dialog shown is listed in <see cref="ShowingDialogs"/>, in the order shown,
    /// with its content as a view tree.
    /// </summary>
    public class Dialog : Java.Lang.Object, IDialogInterface
    {
        private static readonly List<Dialog> Showing = new List<Dialog>();
        private Window _window;

        /// <summary>For a context.</summary>
        public Dialog(Context context)
        {
            Context = context;
        }

        /// <summary>For a context and a theme.</summary>
        public Dialog(Context context, int themeResId) : this(context)
        {
        }

        /// <summary>The dialogs on screen, the topmost last.</summary>
        public static IReadOnlyList<Dialog> ShowingDialogs
        {
            get
            {
                lock (Showing)
                {
                    return Showing.ToList();
                }
            }
        }

        /// <summary>The context.</summary>
        public Context Context { get; }

        /// <summary>The dialog's window.</summary>
        public Window Window => _window ??= new Window(Context);

        /// <summary>Whether it is on screen.</summary>
        public bool IsShowing { get; private set; }

        private bool _cancelable = true;

        /// <summary>Raised once it is dismissed.</summary>
        public event EventHandler DismissEvent;

        /// <summary>Sets whether back closes it.</summary>
        public void SetCancelable(bool flag) => _cancelable = flag;

        /// <summary>The back key: closes the dialog when it is cancelable.</summary>
        public virtual void OnBackPressed()
        {
            if (_cancelable)
            {
                Dismiss();
            }
        }

        /// <summary>Sets whether a touch outside closes it.</summary>
        public void SetCanceledOnTouchOutside(bool cancel)
        {
        }

        /// <summary>Sets the title.</summary>
        public virtual void SetTitle(string title) => Title = title;

        /// <summary>The title.</summary>
        public string Title { get; private set; }

        /// <summary>Shows a view as the content.</summary>
        public virtual void SetContentView(View view) => Window.SetContentView(view);

        /// <summary>The content view with the id, or null.</summary>
        public View FindViewById(int id) => Window.DecorView.FindViewById(id);

        /// <summary>Puts the dialog on screen.</summary>
        public virtual void Show()
        {
            if (IsShowing)
            {
                return;
            }

            OnCreate((Android.OS.Bundle)null);
            IsShowing = true;
            lock (Showing)
            {
                Showing.Add(this);
            }

            OnStart();
        }

        /// <summary>Takes the dialog off screen.</summary>
        public virtual void Dismiss()
        {
            if (!IsShowing)
            {
                return;
            }

            IsShowing = false;
            lock (Showing)
            {
                Showing.Remove(this);
            }

            DismissEvent?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Builds the content, before it first shows.</summary>
        private protected virtual void OnCreate()
        {
        }

        /// <summary>Called before it first shows, as Android's onCreate: an app's dialog builds its content here.</summary>
        protected virtual void OnCreate(Android.OS.Bundle savedInstanceState) => OnCreate();

        /// <summary>Called when it shows.</summary>
        private protected virtual void OnStart()
        {
        }
    }

    /// <summary>
    /// A dialog with a title, a message or a list of items, and up to three buttons. Its content view is a
    /// vertical LinearLayout: the title and message as TextViews, the items as a ListView, the buttons as Buttons;
    /// clicking a button or item calls its listener and dismisses the dialog.
    /// </summary>
    public class AlertDialog : Dialog
    {
        private readonly Dictionary<int, (string Text, EventHandler<DialogClickEventArgs> Handler)> _buttons = new Dictionary<int, (string, EventHandler<DialogClickEventArgs>)>();
        private readonly Dictionary<int, Button> _buttonViews = new Dictionary<int, Button>();
        private string[] _items;
        private EventHandler<DialogClickEventArgs> _itemsHandler;
        private TextView _titleView;
        private TextView _messageView;

        /// <summary>For a context.</summary>
        protected AlertDialog(Context context) : base(context)
        {
        }

        /// <summary>The message, or null.</summary>
        public string Message { get; private set; }

        /// <summary>The list of items, or null when the dialog has none.</summary>
        public ListView ListView { get; private set; }

        /// <summary>Sets the positive button.</summary>
        public void SetButton(string text, EventHandler<DialogClickEventArgs> handler) => SetButton(DialogButtonType.Positive, text, handler);

        /// <summary>Sets the negative button.</summary>
        public void SetButton2(string text, EventHandler<DialogClickEventArgs> handler) => SetButton(DialogButtonType.Negative, text, handler);

        /// <summary>Sets the neutral button.</summary>
        public void SetButton3(string text, EventHandler<DialogClickEventArgs> handler) => SetButton(DialogButtonType.Neutral, text, handler);

        /// <summary>Sets the message.</summary>
        public void SetMessage(string message)
        {
            Message = message;
            if (_messageView != null)
            {
                _messageView.Text = message;
            }
        }

        public override void SetTitle(string title)
        {
            base.SetTitle(title);
            if (_titleView != null)
            {
                _titleView.Text = title;
            }
        }

        /// <summary>The button (a DialogButtonType), or null when it has none or is not yet shown.</summary>
        public Button GetButton(int whichButton) => _buttonViews.TryGetValue(whichButton, out var button) ? button : null;

        private void SetButton(DialogButtonType which, string text, EventHandler<DialogClickEventArgs> handler) => _buttons[(int)which] = (text, handler);

        private protected override void OnCreate()
        {
            if (_titleView != null)
            {
                return;
            }

            var layout = new LinearLayout(Context) { Orientation = Orientation.Vertical };
            _titleView = new TextView(Context) { Text = Title };
            layout.AddView(_titleView);
            OnCreateContent(layout);
            if (_items != null)
            {
                ListView = new ListView(Context) { Adapter = new ArrayAdapter(_items) };
                ListView.ItemClick += (sender, e) => Click(_itemsHandler, e.Position);
                layout.AddView(ListView);
            }
            else
            {
                _messageView = new TextView(Context) { Text = Message };
                layout.AddView(_messageView);
            }

            var bar = new LinearLayout(Context) { Orientation = Orientation.Horizontal };
            foreach (var which in new[] { DialogButtonType.Neutral, DialogButtonType.Negative, DialogButtonType.Positive })
            {
                if (_buttons.TryGetValue((int)which, out var button))
                {
                    var view = new Button(Context) { Text = button.Text };
                    view.Click += (sender, e) => Click(button.Handler, (int)which);
                    _buttonViews[(int)which] = view;
                    bar.AddView(view);
                }
            }

            layout.AddView(bar);
            SetContentView(layout);
        }

        /// <summary>Adds what a subclass shows between the title and the buttons.</summary>
        private protected virtual void OnCreateContent(LinearLayout layout)
        {
        }

        /// <summary>Runs before a button's listener.</summary>
        private protected virtual void OnButtonClick(int which)
        {
        }

        private void Click(EventHandler<DialogClickEventArgs> handler, int which)
        {
            OnButtonClick(which);
            handler?.Invoke(this, new DialogClickEventArgs(which));
            Dismiss();
        }

        /// <summary>
        /// Builds an alert dialog.
        /// </summary>
        public class Builder : Java.Lang.Object
        {
            private readonly AlertDialog _dialog;

            /// <summary>For a context.</summary>
            public Builder(Context context)
            {
                _dialog = new AlertDialog(context);
            }

            /// <summary>Sets the title.</summary>
            public Builder SetTitle(string title)
            {
                _dialog.SetTitle(title);
                return this;
            }

            /// <summary>Sets the message.</summary>
            public Builder SetMessage(string message)
            {
                _dialog.SetMessage(message);
                return this;
            }

            /// <summary>Sets the positive button.</summary>
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                _dialog.SetButton(text, handler);
                return this;
            }

            /// <summary>Sets the negative button.</summary>
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                _dialog.SetButton2(text, handler);
                return this;
            }

            /// <summary>Shows a list of items instead of a message; a click gives the item's index.</summary>
            public Builder SetItems(string[] items, EventHandler<DialogClickEventArgs> handler)
            {
                _dialog._items = items;
                _dialog._itemsHandler = handler;
                return this;
            }

            /// <summary>The dialog.</summary>
            public AlertDialog Create() => _dialog;
        }

        /// <summary>
        /// The items of a list dialog.
        /// </summary>
        private sealed class ArrayAdapter : BaseAdapter<string>
        {
            private readonly string[] _items;

            internal ArrayAdapter(string[] items)
            {
                _items = items;
            }

            public override string this[int position] => _items[position];

            public override int Count => _items.Length;

            public override long GetItemId(int position) => position;

            public override View GetView(int position, View convertView, ViewGroup parent) => new TextView(parent.Context) { Text = _items[position] };
        }
    }

    /// <summary>
    /// A dialog to pick a date: its content holds an EditText with the date as yyyy-MM-dd; the positive button
    /// ("OK") reports the date typed there.
    /// </summary>
    public class DatePickerDialog : AlertDialog
    {
        private readonly EventHandler<DateSetEventArgs> _callBack;
        private DateTime _date;
        private EditText _field;

        /// <summary>For a context, the listener and the first date (month 0-based).</summary>
        public DatePickerDialog(Context context, EventHandler<DateSetEventArgs> callBack, int year, int monthOfYear, int dayOfMonth) : base(context)
        {
            _callBack = callBack;
            _date = new DateTime(year, monthOfYear + 1, dayOfMonth);
            SetButton("OK", null);
            SetButton2("Cancel", null);
        }

        private protected override void OnCreateContent(LinearLayout layout)
        {
            _field = new EditText(Context) { Text = _date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) };
            layout.AddView(_field);
        }

        private protected override void OnButtonClick(int which)
        {
            if (which == (int)DialogButtonType.Positive)
            {
                if (!DateTime.TryParseExact(_field.Text, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var date))
                {
                    date = _date;
                }

                _callBack?.Invoke(this, new DateSetEventArgs(date));
            }
        }

        /// <summary>
        /// The date picked.
        /// </summary>
        public sealed class DateSetEventArgs : EventArgs
        {
            internal DateSetEventArgs(DateTime date)
            {
                Date = date;
            }

            /// <summary>The date.</summary>
            public DateTime Date { get; }
        }
    }

    /// <summary>
    /// A dialog to pick a time: its content holds an EditText with the time as HH:mm; the positive button ("OK")
    /// reports the time typed there.
    /// </summary>
    public class TimePickerDialog : AlertDialog
    {
        private readonly EventHandler<TimeSetEventArgs> _callBack;
        private readonly TimeSpan _time;
        private EditText _field;

        /// <summary>For a context, the listener and the first time.</summary>
        public TimePickerDialog(Context context, EventHandler<TimeSetEventArgs> callBack, int hourOfDay, int minute, bool is24HourView) : base(context)
        {
            _callBack = callBack;
            _time = new TimeSpan(hourOfDay, minute, 0);
            SetButton("OK", null);
            SetButton2("Cancel", null);
        }

        private protected override void OnCreateContent(LinearLayout layout)
        {
            _field = new EditText(Context) { Text = _time.ToString(@"hh\:mm", CultureInfo.InvariantCulture) };
            layout.AddView(_field);
        }

        private protected override void OnButtonClick(int which)
        {
            if (which == (int)DialogButtonType.Positive)
            {
                if (!TimeSpan.TryParseExact(_field.Text, @"h\:mm", CultureInfo.InvariantCulture, out var time))
                {
                    time = _time;
                }

                _callBack?.Invoke(this, new TimeSetEventArgs(time.Hours, time.Minutes));
            }
        }

        /// <summary>
        /// The time picked.
        /// </summary>
        public sealed class TimeSetEventArgs : EventArgs
        {
            internal TimeSetEventArgs(int hourOfDay, int minute)
            {
                HourOfDay = hourOfDay;
                Minute = minute;
            }

            /// <summary>The hour, 0 to 23.</summary>
            public int HourOfDay { get; }

            /// <summary>The minute.</summary>
            public int Minute { get; }
        }
    }

    /// <summary>
    /// The lock screen: none is set on this device.
    /// </summary>
    public sealed class KeyguardManager : Java.Lang.Object
    {
        internal KeyguardManager()
        {
        }

        /// <summary>Whether a PIN, pattern or password locks the device.</summary>
        public bool IsKeyguardSecure => false;
    }

    /// <summary>
    /// The downloads list.
    /// </summary>
    public sealed class DownloadManager : Java.Lang.Object
    {
        private readonly List<string> _downloads = new List<string>();

        internal DownloadManager()
        {
        }

        /// <summary>Lists a file downloaded by the app; returns its id.</summary>
        public long AddCompletedDownload(string title, string description, bool isMediaScannerScannable, string mimeType, string path, long length, bool showNotification)
        {
            lock (_downloads)
            {
                _downloads.Add(path);
                Log.Info("DownloadManager", $"{title}: {path} ({mimeType}, {length} bytes)");
                return _downloads.Count;
            }
        }
    }
}
