using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.PredefinedText.Presentation.XF.Views;
using ZenreNor.Mobile.Modules.PredefinedText.Publics.Views;

namespace ZenreNor.Mobile.Modules.PredefinedText.Presentation.XF
{
    /// <summary>
    /// Maps the predefined text view interfaces to their Xamarin.Forms views.
    /// </summary>
    public class PredefinedTextPresentationModule : IPresentationModule
    {
        /// <inheritdoc />
        public void Register(IViewService viewService)
        {
            viewService.RegisterView<IPredefinedTextOverviewView>(() => new PredefinedTextOverviewView());
        }
    }
}
