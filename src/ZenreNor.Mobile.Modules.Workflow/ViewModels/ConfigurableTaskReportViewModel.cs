using ZenreNor.Mobile.Modules.ReportGenerator.Publics.Models;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Workflow.ViewModels
{
	/// <summary>
	/// This view model can be used to display data of a configurable task report in a Xamarin view.
	/// </summary>
	public abstract class ConfigurableTaskReportViewModel : ConfigurableReportBaseViewModel
	{
		/// <summary>
		/// Gets the order id from the given object.
		/// </summary>
		/// <param name="obj">The object to get the order id from.</param>
		protected override HiXObjectReference GetOrderId(object obj) => (obj as IOrderTask)?.OrderId;

		/// <summary>
		/// Gets the patient id from the given task object.
		/// </summary>
		/// <param name="obj">The object to get the patient id from.</param>
		protected override string GetPatientId(object obj)
		{
			// Tasks point to their order through OrderId. The first patient object id is used, or
			// an empty string when the reference is void, which disables navigation.
			return obj is IOrderTask task && !task.PatientId.IsVoid ? task.PatientId.ObjectIds[0] : string.Empty;
		}

		/// <summary>
		/// Creates a configurable task report of a .NET report configuration.
		/// </summary>
		/// <param name="report">The report configuration that gives information about data the report must show.</param>
		protected ConfigurableTaskReportViewModel(IReport report) : base(report)
		{
		}
	}
}
