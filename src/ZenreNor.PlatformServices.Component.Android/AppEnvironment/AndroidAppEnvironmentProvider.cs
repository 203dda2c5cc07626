/*
 * Builds one environment object in the constructor and returns that same instance from
 * AppEnvironment on every read. The environment's process name is the package name taken from the
 * given Context's ApplicationInfo.
 */
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.OS;

using ZenreNor.PlatformServices.Component.Interface.AppEnvironment;

namespace ZenreNor.PlatformServices.Component.Android.AppEnvironment
{
    public class AndroidAppEnvironmentProvider : IAppEnvironmentProvider
    {
        private AndroidAppEnvironment _environment;
        public AndroidAppEnvironmentProvider(Context context)
        {
			_environment = new AndroidAppEnvironment(context.ApplicationInfo.PackageName);           
        }

        public IAppEnvironment AppEnvironment
        {
            get
            {
                return _environment;
            }
        }
    }
}
