/*
 * Opens the predefined text overview as a modal view. The Show action returns a route to the Get
 * action, and the Get action builds the view result around a new view model for the same overview
 * info.
 */
using ZenreNor.Mobile.Core.PredefinedText;
using ZenreNor.Mobile.Core.PredefinedText.Interfaces;
using ZenreNor.Mobile.Modules.PredefinedText.Publics.Views;
using ZenreNor.Mobile.Modules.PredefinedText.ViewModels;
using ZenreNor.MacAllan;

namespace ZenreNor.Mobile.Modules.PredefinedText.Controllers
{
    public class PredefinedTextController : ActionController
    {
        public ViewResult GetPredefinedTextOverviewView(KeywordOverviewInfo overviewInfo)
        {
            return new ViewResult<IPredefinedTextOverviewView>(() => new PredefinedTextOverviewViewModel(overviewInfo));
        }

        public ShowViewResult<IKeyword> ShowPredefinedTextOverviewView(KeywordOverviewInfo overviewInfo)
        {
            // The route string names the Get action, so renaming that method also means changing
            // this string.
            return new ShowViewResult<IKeyword>(Name + "/GetPredefinedTextOverviewView", new object[] { overviewInfo }) { Mode = ShowViewMode.Modal };
        }
    }
}
