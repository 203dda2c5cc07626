using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.MDC.Publics.Views
{
	/// <summary>
	/// The overview of the registrations planned for one date at the selected locations, to select a patient from.
	/// </summary>
	public interface IMdcPatientsInPlanningView : IView
	{
	}
}
