namespace ZenreNor.Mobile.Modules.Authentication.Publics.Views
{
	using ZenreNor.Mobile.Core.Mvvm;

	/// <summary>
	/// The introduction view shown before the user signs in.
	/// </summary>
	public interface IIntroductionView : IView
	{
	}
}
