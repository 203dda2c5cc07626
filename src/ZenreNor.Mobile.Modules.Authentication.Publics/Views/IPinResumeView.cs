namespace ZenreNor.Mobile.Modules.Authentication.Publics.Views
{
	using ZenreNor.Mobile.Core.Mvvm;

	/// <summary>
	/// The view where the user resumes the session with the PIN code.
	/// </summary>
	public interface IPinResumeView : IView
	{
	}
}
