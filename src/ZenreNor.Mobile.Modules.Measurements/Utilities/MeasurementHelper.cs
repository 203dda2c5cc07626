/*
 * Finds the date and time of the newest measurement for a patient and publishes it as readable
 * text through the LastMeasurementDateTime property. The async method fetches the measurement
 * input templates and uses only the first one. It turns that template's context type into an
 * object reference for the patient, admission or sub-dossier, then asks the repository for the
 * last measurement time in that context. Each failed step ends the method after writing a resource
 * text into the property, or leaves it unchanged.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Dossier.Publics.Models;
using ZenreNor.Mobile.Modules.Measurements.Publics.Repositories;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.Utilities {
    /// <summary>
    /// Class for a MeasurementHelper, which is meant to perform all actions related to Measurements or metingen in Dutch.
    /// </summary>
    public class MeasurementHelper : Notifier {
        #region Service-related Accessors

        /// <summary>
        /// Looked up through the service locator on every access rather than stored, so each use
        /// gets the currently registered service.
        /// </summary>
        private IRepositoryService RepositoryService => ServiceLocator.Default.GetService<IRepositoryService>();

        private IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();

        #endregion

        #region Observable Properties

        private string _lastMeasurementDateTime;

        /// <summary>
        /// The date and time of the last handled measurement. If there is no measurement,
        /// it should display a message (or translation key) which says that.
        /// </summary>
        public string LastMeasurementDateTime {
            get => _lastMeasurementDateTime;
            // The setter is private, so only the loading method changes the value, and Notifier's
            // SetProperty reports each change.
            private set => SetProperty(ref _lastMeasurementDateTime, value);
        }

        #endregion

        /// <summary>
        /// Method which gets the date and time of the last handled measurement and stores it in LastMeasurementDateTime. This date and time has already been converted to
        /// an easy-to-read date and time.
        /// </summary>
        public async Task GetLastMeasurementDateTimeAsync(IObjectModel patientContainer) {
            // Shows a placeholder while the calls below run; any path that returns without setting
            // a new value leaves this text in place.
            LastMeasurementDateTime = "...";
            var measurementsRepository = RepositoryService.GetRepository<IMeasurementsRepository>();

            // A call that did not execute and a call that returned no templates get the same
            // "NoTemplates" text.
            var measurementCombinationsResult = await measurementsRepository.GetOverviewTemplatesServiceCaller("MeasurementInputTemplate", null).ExecuteAsync();
            if (!measurementCombinationsResult.DidExecute || !measurementCombinationsResult.Result.Any()) {
                LastMeasurementDateTime = ResourceService.GetResource("Measurements", "NoTemplates");
                return;
            }

            // Later templates are ignored; the context and the measurement query depend only on
            // this first one.
            var firstTemplate = measurementCombinationsResult.Result.First();

            HiXObjectReference contextObjectId = null;
            // Only the context types PAT, OPN and DOS produce a reference; any other type returns
            // and leaves the placeholder.
            switch (firstTemplate.ContextTypeId) {
                case "PAT":
                    contextObjectId = new HiXObjectReference("PATIENT_PATIENT", (patientContainer as IPatientInfo).PatientNumber);
                    break;

                case "OPN":
                    // The admission reference comes from the action link for the given patient; a
                    // null result means the patient has no current admission.
                    var admittanceReference = await ActionLink.ExecuteAsync<HiXObjectReference>("Admittance/CurrentAdmittanceReferenceForPatient", patientContainer);
                    if (admittanceReference == null) {
                        LastMeasurementDateTime = ResourceService.GetResource("FluidBalance", "NoAdmittanceAvailable");
                        return;
                    }

                    contextObjectId = admittanceReference;
                    break;

                case "DOS":
                    IPatientSubDossierResult patientSubDossierResult = await ActionLink.ExecuteAsync<IPatientSubDossierResult>("Worksetting/GetSingleActivePatientSubDossier");
                    // A missing sub-dossier without an error returns silently, and an error is
                    // only logged, so in both cases the placeholder stays.
                    if (patientSubDossierResult.HasError || patientSubDossierResult.PatientSubDossier == null) {
                        if (patientSubDossierResult.HasError) {
                            ServiceLocator.Default.GetService<ILogService>().LogError(patientSubDossierResult.ErrorMessage);
                        }
                        return;
                    }

                    contextObjectId = patientSubDossierResult.PatientSubDossier.ObjectId;
                    break;

                default:
                    return;
            }

            var lastMeasurementDateTime = await measurementsRepository.GetLastMeasurementDateTimeServiceCaller(firstTemplate.TemplateObjectReference, contextObjectId, MeasurementTemplateDataType.BPR_TIJD).ExecuteAsync();
            // DateTime.MinValue is handled as a failed lookup, the same as a call that did not
            // execute.
            if (!lastMeasurementDateTime.DidExecute || lastMeasurementDateTime.Result == DateTime.MinValue) {
                LastMeasurementDateTime = ResourceService.GetResource("Measurements", "GetDateTimeFailed");
                return;
            }

            // This check runs only after MinValue is ruled out, so an empty Delphi date shows
            // "NoData" instead of "GetDateTimeFailed".
            if (DateTimeUtil.IsEmptyDelphiDateTime(lastMeasurementDateTime.Result)) {
                LastMeasurementDateTime = ResourceService.GetResource("Measurements", "NoData");
                return;
            }

            // The result is converted to UTC before the short relative text is built, so
            // TimeAgoShort works from a UTC time.
            LastMeasurementDateTime = DateTimeUtil.TimeAgoShort(TimeZoneInfo.ConvertTimeToUtc(lastMeasurementDateTime.Result));
        }
    }
}
