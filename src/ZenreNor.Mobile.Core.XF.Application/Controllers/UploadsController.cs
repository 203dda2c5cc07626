/*
 * Exposes the uploads screen: UploadsView builds its view model lazily and carries a text key and
 * image attribute, and ShowUploadsView routes to it by method name.
 */
using ZenreNor.Mobile.Core.Data.Images;
using ZenreNor.PlatformServices.Mobile.Contracts;
using Xamarin.Forms;
using ZenreNor.Mobile.Core.XF.Application.ViewModels;
using ZenreNor.Mobile.Core.XF.Application.Views.Interfaces;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.XF.Application;

namespace ZenreNor.Mobile.Core.XF.Application.Controllers
{
    [DisableConfig]
    internal sealed class UploadsController : ActionController
    {
        [ActionText("CoreApplication/Uploads"), ActionImage("{3A1BBA0A-3058-4CAE-8518-F14C9801ADD7}")]
        public ViewResult UploadsView() => new ViewResult<IUploadsView>(() => new UploadsViewModel());

        public ShowViewResult ShowUploadsView()
        {
            // Because the route uses nameof, it follows UploadsView if that method is renamed.
            return new ShowViewResult(Name + "/" + nameof(UploadsView));
        }
    }
}
