using ZenreNor.Mobile.Modules.ReportGenerator.Publics.Models;
using ZenreNor.Mobile.Modules.Workflow.Models;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.Mobile.Modules.Workflow.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Workflow.ViewModels
{
	/// <summary>
	/// This view model can be used to display data of a configurable order report in a Xamarin view.
	/// </summary>
	public abstract class ConfigurableOrderReportViewModel : ConfigurableReportBaseViewModel
	{
		/// <summary>
		/// Gets the order id from the given object.
		/// </summary>
		/// <param name="obj">The object to get the order id from.</param>
		protected override HiXObjectReference GetOrderId(object obj) => (obj as IOrder)?.ObjectId;

		/// <summary>
		/// Gets the patient id from the given order object.
		/// </summary>
		/// <param name="obj">The object to get the patient id from.</param>
		protected override string GetPatientId(object obj)
		{
			// Uses the first object id of the patient reference; a void reference gives an empty
			// string, which skips navigation.
			return obj is IOrder order && !order.PatientId.IsVoid ? order.PatientId.ObjectIds[0] : string.Empty;
		}

		#region Constructor

		/// <summary>
		/// Creates a configurable order report of a .NET report configuration.
		/// </summary>
		/// <param name="report">The report configuration that gives information about data the report must show. </param>
		protected ConfigurableOrderReportViewModel(
			IReport report)
			: base(
				report)
		{
		}

		#endregion
	}
}
