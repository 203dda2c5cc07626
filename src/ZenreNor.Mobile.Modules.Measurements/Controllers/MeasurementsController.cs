using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models;
using ZenreNor.Mobile.Modules.Measurements.Publics.Views;
using ZenreNor.Mobile.Modules.Measurements.Repositories;
using ZenreNor.Mobile.Modules.Measurements.ViewModels;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.Controllers
{
	/// <summary>
	/// Controller used to manage measurements.
	/// </summary>
	[LogicClassId("METINGEN_METINGEN")]
	internal class MeasurementsController : ActionController
	{
		/// <summary>
		/// The view for making a measurement.
		/// </summary>
		public async Task<ViewResult> AddView(HiXObjectReference templateReference, string contextTypeId, IPatientInfo patientInfo)
		{
			// The server's support for editable measurements is checked on every call, so the
			// chosen view follows the server and not a fixed setting.
			if (await EditableMeasurementRepository.Instance.EditableMeasurementFunctionsAvailableAsync())
			{
				return new ViewResult<IEditableMeasurementView>(() => new EditableMeasurementViewModel(templateReference, contextTypeId, patientInfo));
			}
			// Fallback when editable functions are unavailable: the older, non-editable
			// measurement view.
			return new ViewResult<IMeasurementView>(() => new MeasurementViewModel(templateReference, contextTypeId, patientInfo));
		}

		/// <summary>
		/// The view for editing a measurement.
		/// </summary>
		public ViewResult EditView(HiXObjectReference measurementReference, IPatientInfo patientInfo)
		{
			// Edit always uses the editable view with no availability check, so callers should
			// only reach it when the server supports editing.
			return new ViewResult<IEditableMeasurementView>(() => new EditableMeasurementViewModel(measurementReference, patientInfo));
		}

		/// <summary>
		/// Shows the view for making a measurement.
		/// </summary>
		[ActionImage("{8C3B4807-C5EF-4EF0-B9DC-B228F0FC548A}")]
		public ShowViewResult Add(HiXObjectReference templateReference, string contextTypeId, IPatientInfo patient)
		{
			// The three arguments are passed in the same order as AddView declares them.
			return new ShowViewResult(Name + "/" + nameof(AddView), templateReference, contextTypeId, patient) { Mode = ShowViewMode.Push };
		}

		/// <summary>
		/// Shows the view for editing a measurement.
		/// </summary>
		[ActionImage("{8C3B4807-C5EF-4EF0-B9DC-B228F0FC548A}")]
		public ShowViewResult Edit(HiXObjectReference measurementReference, IPatientInfo patient)
		{
			return new ShowViewResult(Name + "/" + nameof(EditView), measurementReference, patient) { Mode = ShowViewMode.Push };
		}

		/// <summary>
		/// The view for the tabular overview of measurements.
		/// </summary>
		[ActionText("Application/Measurements_Title")]
		[ActionImage("{8C3B4807-C5EF-4EF0-B9DC-B228F0FC548A}")]
		public async Task<ViewResult> TabularOverviewViewAsync(IPatientInfo patient)
		{
			// Pageable tabular measurements are used only when the server reports them available;
			// otherwise the older overview is shown.
			if (await MeasurementsRepository.Instance.PageableMeasurementsAvailable())
			{
				return new ViewResult<ITabularMeasurementsView>(() => new TabularMeasurementsViewModel(patient));
			}
			return new ViewResult<IMeasurementTabularOverviewView>(() => new MeasurementOverviewViewModel(patient));
		}

		/// <summary>
		/// Shows the view for the overview of measurements.
		/// </summary>
		public ShowViewResult TabularOverview(IPatientInfo patient)
		{
			// The route names the view action by its method name, Async suffix included: the
			// routing matches method names exactly.
			return new ShowViewResult(Name + "/" + nameof(TabularOverviewViewAsync), patient);
		}
	}
}
