using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Enrollment.Publics.Views
{
	/// <summary>
	/// The screen that lists the stored enrollments and adds or removes them.
	/// </summary>
	public interface IConnectionEnrollmentsView : IView
	{
	}
}
