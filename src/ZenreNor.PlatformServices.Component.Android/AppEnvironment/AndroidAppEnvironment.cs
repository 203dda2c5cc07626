/*
 * Holds the process name it was given when built and returns it unchanged through ProcessName.
 * Only code in this assembly can construct it.
 */
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.OS;

using ZenreNor.PlatformServices.Component.Interface.AppEnvironment;

namespace ZenreNor.PlatformServices.Component.Android.AppEnvironment
{
    public class AndroidAppEnvironment : IAppEnvironment
    {
		private string _processName;

		internal AndroidAppEnvironment(string processName)
		{
			_processName = processName;
        }

        public string ProcessName
        {
            get
            {
				return _processName;
            }
        }
    }
}
