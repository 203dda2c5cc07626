using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.MDC.Publics.Views
{
	/// <summary>
	/// The details of one registration with its answer sets and the button to the user's preparation form.
	/// </summary>
	public interface IMdcRegistrationDetailView : IView
	{
	}
}
