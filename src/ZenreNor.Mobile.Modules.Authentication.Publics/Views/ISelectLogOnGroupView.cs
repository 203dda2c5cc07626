namespace ZenreNor.Mobile.Modules.Authentication.Publics.Views
{
	using ZenreNor.Mobile.Core.Mvvm;

	/// <summary>
	/// The view where the user picks a log-on group.
	/// </summary>
	public interface ISelectLogOnGroupView : IView
	{
	}
}
