/*
 * Report holder for one indicator score that loads a measurement editor and saves its entry.
 * InitializeAsync must run first. It opens an add view from the indicator's score definition when
 * no score exists yet, or an edit view for the existing score, and stores the initialized pair as
 * MeasurementsTarget. SaveAsync then either registers a newly edited measurement or converts an
 * existing draft to a final measurement.
 */
using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models;
using ZenreNor.Mobile.Modules.Measurements.Publics.Providers;
using ZenreNor.Mobile.Modules.Measurements.Publics.Repositories;
using ZenreNor.Mobile.Modules.Nursing.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Linq;

namespace ZenreNor.Mobile.Modules.Nursing.Models.Reports {
	public class IndicatorScoreHolder : BaseReportHolder {
		private IViewViewModelPair _measurementsTarget;
		private IRepositoryService RepositoryService => ServiceLocator.Default.GetService<IRepositoryService>();

		public bool ShowOutcomeRegistrationTitle { get; set; }
		public IViewViewModelPair MeasurementsTarget {
			get => _measurementsTarget;
			// Setting the target also sets its view model to show option lists as buttons and hide
			// titles; that view model must implement IEditableMeasurementProvider.
			private set {
				_measurementsTarget = value;
				((IEditableMeasurementProvider) MeasurementsTarget.ViewModel).ShowOptionListAsButtons = true;
				((IEditableMeasurementProvider) MeasurementsTarget.ViewModel).ShowTitles = false;
				RaisePropertyChanged(nameof(MeasurementsTarget));
			}
		}

		public IEditableMeasurement EditableMeasurement => ((IEditableMeasurementProvider) MeasurementsTarget.ViewModel).EditableMeasurement;
		public IParameterValueExtended Parameter => EditableMeasurement?.AllParameters.FirstOrDefault();
		public IndicatorScore IndicatorScore { get; set; }

		public IndicatorScoreHolder(IndicatorScore indicatorScore, ProblemRegistration problemRegistration) : base(problemRegistration) {
			IndicatorScore = indicatorScore;
		}
		public override Task SaveAsync(DateTime shiftDateTime) {
			// Without a loaded measurement, null is returned rather than a task.
			if (EditableMeasurement == null) {
				return null;
			}
			// Only a virtual score with an edited measurement is added as new; everything else,
			// including an unedited virtual score, goes to draft conversion.
			if (IsVirtual(IndicatorScore.ObjectId) && EditableMeasurement.HasBeenEdited) {
				// Measurement is added for the first time.
				return NursingReportRepository.Instance.GetAddIndicatorScoreServiceCaller(shiftDateTime, IndicatorScore.IndicatorRegistration.ObjectId,
					EditableMeasurement.MeasurementObject.ObjectId).ExecuteAsync();
			}
			// Measurement was already saved before, so this is only a conversion from a draft to a final measurement.
			return RepositoryService.GetRepository<IEditableMeasurementRepository>().GetConvertDraftToMeasurementServiceCaller(EditableMeasurement.MeasurementObject.ObjectId).ExecuteAsync();
		}

		/// <summary>
		/// An id is virtual when any part parses as a negative integer: parts "12" and "-3" give
		/// true, and non-numeric parts are skipped.
		/// </summary>
		public bool IsVirtual(HiXObjectReference objectId) {
			foreach (var id in objectId.ObjectIds) {
				if (int.TryParse(id, out int result)) {
					if (result < 0) {
						return true;
					}
				}
			}
			return false;
		}
		public override async Task InitializeAsync() {
			var patient = ServiceLocator.Default.GetService<IPatientAuthorizationService>().Patient;
			IViewViewModelPair target;
			if (IndicatorScore.Score.ObjectId.IsVoid) {
				target = await ActionLink.ExecuteAsync<IViewViewModelPair>("Measurements/AddView", IndicatorScore.IndicatorRegistration.Indicator.ScoreDefinition.ObjectId,
					"OPN", patient);
			} else {
				target = await ActionLink.ExecuteAsync<IViewViewModelPair>("Measurements/EditView", IndicatorScore.Score.ObjectId, patient);
			}

			await target.InitializeViewModelAsync();
			MeasurementsTarget = target;
		}
	}
}
