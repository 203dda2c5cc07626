namespace ZenreNor.Mobile.Modules.Authentication.Publics.Views
{
	using ZenreNor.Mobile.Core.Mvvm;

	/// <summary>
	/// The view that explains what to do when the server cannot be reached.
	/// </summary>
	public interface IHiXConnectionIssuesView : IView
	{
	}
}
