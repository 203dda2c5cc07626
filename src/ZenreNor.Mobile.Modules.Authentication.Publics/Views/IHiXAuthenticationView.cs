namespace ZenreNor.Mobile.Modules.Authentication.Publics.Views
{
	using ZenreNor.Mobile.Core.Mvvm;

	/// <summary>
	/// The view where the user signs in with user name and password.
	/// </summary>
	public interface IHiXAuthenticationView : IView
	{
	}
}
