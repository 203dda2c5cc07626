namespace ZenreNor.Mobile.Modules.Authentication.Publics.Views
{
	using ZenreNor.Mobile.Core.Mvvm;

	/// <summary>
	/// The view where the user picks one of the context filter roles.
	/// </summary>
	public interface ISelectContextFilterRoleView : IView
	{
	}
}
