/*
 * Adds navigation records and logs the current queue on request.
 */
using ZenreNor.Mobile.Core.Models;

namespace ZenreNor.Mobile.Core.Services.Interface
{
    public interface INavigationDiagnosticsService
    {
        void AddNavigationRecord(NavigationRecord navigationRecord);
        void LogQueue();
    }
}
