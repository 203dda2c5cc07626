namespace ZenreNor.Mobile.Modules.Authentication.Publics.Views
{
	using ZenreNor.Mobile.Core.Mvvm;

	/// <summary>
	/// The view that explains what to do when signing in fails.
	/// </summary>
	public interface ILoginIssuesView : IView
	{
	}
}
