// Stand-in for FormsAppCompatActivity of Xamarin.Forms' Android platform: the activity that hosts a Xamarin.Forms
// application. It hands the application's lifecycle (start, sleep, resume) and the back button to Xamarin.Forms,
// and shows the application's pages through its Platform.
using System;

namespace Xamarin.Forms.Platform.Android
{
    /// <summary>
    /// An AppCompat activity that shows a Xamarin.Forms application.
    /// </summary>
    public class FormsAppCompatActivity : AndroidX.AppCompat.App.AppCompatActivity
    {
        private Application _application;
        private Platform _platform;
        private bool _started;
        private bool _paused;

        /// <summary>
        /// Gets or sets the layout resource of the tab bar.
        /// </summary>
        public static int TabLayoutResource { get; set; }

        /// <summary>
        /// Gets or sets the layout resource of the toolbar.
        /// </summary>
        public static int ToolbarResource { get; set; }

        /// <summary>
        /// Shows the application; it starts as soon as the activity has started.
        /// </summary>
        protected void LoadApplication(Application application)
        {
            _application = application ?? throw new ArgumentNullException(nameof(application));
            _platform = new Platform(application, this);

            if (_started) Start();
        }

        /// <inheritdoc />
        protected override void OnStart()
        {
            base.OnStart();

            if (_started) return;

            _started = true;
            if (_application != null) Start();
        }

        /// <inheritdoc />
        protected override void OnPause()
        {
            base.OnPause();

            _paused = true;
            _application?.SendSleep();
        }

        /// <inheritdoc />
        protected override void OnResume()
        {
            base.OnResume();

            if (!_paused) return;

            _paused = false;
            _application?.SendResume();
        }

        /// <summary>
        /// Starts the application, then shows its pages.
        /// </summary>
        private void Start()
        {
            _application.SendStart();
            _platform.Start();
        }

        /// <summary>
        /// The pages handle the back button first; what they leave goes to the activity.
        /// </summary>
        public override void OnBackPressed()
        {
            if (_platform?.SendBackButtonPressed() == true) return;

            base.OnBackPressed();
        }
    }
}
