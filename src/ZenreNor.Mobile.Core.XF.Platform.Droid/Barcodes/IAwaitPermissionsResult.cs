/*
 * Receives the permissions that were requested and whether each was granted.
 */
using Android.Content.PM;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid.Barcodes
{
    interface IAwaitPermissionsResult
    {
        void OnRequestPermissionsResult(string[] permissions, Permission[] grantResults);
    }
}
