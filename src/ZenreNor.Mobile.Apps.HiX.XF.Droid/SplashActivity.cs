/*
 * Launcher activity, shown with the splash theme, that starts MainActivity as soon as it is
 * created and then ends itself.
 */
using Android.App;
using Android.Content;
using Android.OS;

namespace ZenreNor.Mobile.Apps.HiX.XF.Droid
{
	[Activity(Label = "Specialist", Icon = "@drawable/icon_specialist", Theme = "@style/MainTheme.Splash", NoHistory = true, LaunchMode = Android.Content.PM.LaunchMode.SingleTop, MainLauncher = true, ConfigurationChanges = (Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize))]
	public class SplashActivity : Activity
	{
		protected override void OnCreate(Bundle savedInstanceState)
		{
			Resource.UpdateIdValues();
			base.OnCreate(savedInstanceState);
			StartActivity(new Intent(this, typeof(MainActivity)));
			// Finishing right after the start call, together with NoHistory, keeps the splash
			// screen off the back stack, so Back from MainActivity does not return to it.
			Finish();
		}
	}
}
