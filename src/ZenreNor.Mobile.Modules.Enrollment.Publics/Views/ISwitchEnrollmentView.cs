using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Enrollment.Publics.Views
{
	/// <summary>
	/// The screen that picks the enrollment and environment to log on with.
	/// </summary>
	public interface ISwitchEnrollmentView : IView
	{
	}
}
