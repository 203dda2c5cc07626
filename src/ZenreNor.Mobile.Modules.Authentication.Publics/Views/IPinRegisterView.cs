namespace ZenreNor.Mobile.Modules.Authentication.Publics.Views
{
	using ZenreNor.Mobile.Core.Mvvm;

	/// <summary>
	/// The view where the user sets a PIN code.
	/// </summary>
	public interface IPinRegisterView : IView
	{
	}
}
