/*
 * Internal view-model contract holding a settable AuthenticationMethod and asynchronously
 * returning a selected log-on group as an IObjectModel.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Authentication;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Core.ViewModels
{
    internal interface IAuthenticationViewModel
    {
        AuthenticationMethod AuthenticationMethod { get; set; }

        Task<IObjectModel> GetSelectedLogOnGroupAsync();
    }
}
