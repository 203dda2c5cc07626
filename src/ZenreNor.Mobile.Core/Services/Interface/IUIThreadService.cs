/*
 * Runs an action on the UI thread, or a function whose result is awaited.
 */
using System;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Services.Interface
{
    public interface IUIThreadService
    {
        void RunOnUIThread(Action action);

        Task<T> RunOnUIThreadAsync<T>(Func<T> func);
    }
}
