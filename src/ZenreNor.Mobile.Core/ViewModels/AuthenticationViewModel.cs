using ZenreNor.Mobile.Core.Authentication;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;

using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.ViewModels
{
	public abstract partial class AuthenticationViewModel<TAuthenticationMethod> : ViewModel, IAuthenticationViewModel
		where TAuthenticationMethod : AuthenticationMethod
	{
		/// <summary>
		/// The details about the <see cref="AuthenticationMethod"/> that is to be used with this view model
		/// </summary>
		public TAuthenticationMethod AuthenticationMethod
		{
			get;
			set;
		}

		/// <summary>
		/// Explicit implementation; setting a method of another subtype throws
		/// InvalidCastException.
		/// </summary>
		AuthenticationMethod IAuthenticationViewModel.AuthenticationMethod
		{
			get => AuthenticationMethod;
			set => AuthenticationMethod = (TAuthenticationMethod)value;
		}

		/// <summary>
		/// Delegates to GetSelectedLogOnGroupAsync, which this class does not define here.
		/// </summary>
		Task<IObjectModel> IAuthenticationViewModel.GetSelectedLogOnGroupAsync()
		{
			return GetSelectedLogOnGroupAsync();
		}
	}
}
