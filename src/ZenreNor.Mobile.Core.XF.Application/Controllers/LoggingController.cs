/*
 * Supplies a log list view and a detail view for one LogItem, each building its view model only
 * when its factory runs; no show routes are declared here.
 */
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.XF.Application.ViewModels;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Views;

namespace ZenreNor.Mobile.Core.XF.Application.Controllers
{
    [DisableConfig]
    internal sealed class LoggingController : ActionController
    {
        public ViewResult GetLogDetailPage(LogItem logItem) => new ViewResult<ILogDetailView>(() => new LogDetailViewModel(logItem));

        public ViewResult GetLogPage() => new ViewResult<ILogView>(() => new LogViewModel());
    }
}
