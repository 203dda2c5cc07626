namespace ZenreNor.Mobile.Modules.Authentication.Publics.Views
{
	using ZenreNor.Mobile.Core.Mvvm;

	/// <summary>
	/// The view that offers the user to sign in with biometrics.
	/// </summary>
	public interface IBiometricOptionView : IView
	{
	}
}
