using ZenreNor.Mobile.Core.Data;

using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.ViewModels
{
	public abstract partial class AuthenticationViewModel<TAuthenticationMethod>
	{
		/// <summary>
		/// Gets the log on group the user selected to sign on with; null when no log on group is selected, which is the default for
		/// view models without log on groups.
		/// </summary>
		protected virtual Task<IObjectModel> GetSelectedLogOnGroupAsync()
		{
			return Task.FromResult<IObjectModel>(null);
		}
	}
}
