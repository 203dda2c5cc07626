/*
 * View model whose user-authentication requirement is switched off on construction.
 */
using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Core.ViewModels
{
	internal class AuthenticationOverlayViewModel : ViewModel
	{
		public AuthenticationOverlayViewModel()
		{
			IsUserAuthenticationRequired = false;
		}
	}
}
