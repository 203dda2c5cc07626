/*
 * Checks whether any installed activity can handle a VIEW intent for the URI by asking the package
 * manager to resolve it. The answer is computed synchronously and returned as a completed task.
 */
using System;
using System.Threading.Tasks;
using Android.Content;
using ZenreNor.Mobile.Core.Services.Interface;
using Net = Android.Net;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid
{
    class AppInfoService : IAppInfoService
    {

        public Task<bool> CanOpenUriAsync(Uri uri)
        {
            var activity = Android.App.Application.Context;
            var packageManager = activity.PackageManager;
            // AbsoluteUri throws for a relative Uri, so callers must pass an absolute one.
            var intent = new Intent(Intent.ActionView, Net.Uri.Parse(uri.AbsoluteUri));
            var resolveInfo = packageManager.ResolveActivity(intent, Android.Content.PM.PackageInfoFlags.Activities);
            if (resolveInfo == null)
            {
                return Task.FromResult(false);
            }

            return Task.FromResult(true);
        }
    }
}
