using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Enrollment.Publics.Views
{
	/// <summary>
	/// The screen that enrolls the app by scanning an access code.
	/// </summary>
	public interface IRequestEnrollmentView : IView
	{
	}
}
