using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.MDC.Publics.Views
{
	/// <summary>
	/// The overview of the registrations of the selected patient.
	/// </summary>
	public interface IMdcRegistrationsPerPatientView : IView
	{
	}
}
