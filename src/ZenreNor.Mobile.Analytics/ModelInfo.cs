/*
 * Expose the device model and the main-thread check through overridable virtual methods;
 * LPTAnalyzer uses ThreadInfo for its is-uithread tag.
 */
using Xamarin.Essentials;

namespace ZenreNor.Mobile.Analytics
{
    internal class ModelInfo
    {
        protected internal virtual string GetModelName() => DeviceInfo.Model;
    }

    internal class ThreadInfo
    {
        protected internal virtual bool IsMainThread() => MainThread.IsMainThread;
    }
}
