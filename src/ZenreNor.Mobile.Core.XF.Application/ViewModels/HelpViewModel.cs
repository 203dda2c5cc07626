/*
 * Backs the help page by exposing the manual's PDF path from the application info, and lets the
 * page open without a signed-in user.
 */
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;

namespace ZenreNor.Mobile.Core.XF.Application.ViewModels
{
    /// <summary>
    /// The ViewModel for reading the manual
    /// </summary>
    internal sealed class HelpViewModel : ViewModel
    {
        public HelpViewModel()
        {
            IsUserAuthenticationRequired = false;
        }

        public string PdfPath => ApplicationInfo.PdfPath;
    }
}
