using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.DDR.Models;
using ZenreNor.Mobile.Modules.DDR.Publics.Models;
using ZenreNor.Mobile.Modules.DDR.Repositories;
using ZenreNor.Mobile.Modules.Dossier.Publics.Models;
using ZenreNor.Mobile.Modules.SystemResources.Publics;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.MacAllan;

namespace ZenreNor.Mobile.Modules.DDR.Utilities
{
    /// <summary>
    /// Resolves the record an answer overview template is linked to and the most recent answer date
    /// for it; a failed link is reported through ErrorMessage.
    /// </summary>
    public class AnswerOverviewTemplateHelper
    {
        /// <summary>
        /// Gets the resource service
        /// </summary>
        private IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();

        /// <summary>
        /// Gets the log service.
        /// </summary>
        private ILogService LogService => ServiceLocator.Default.GetService<ILogService>();

        /// <summary>
        /// Gets the most recent date and time that an answer set was created for this template.
        /// </summary>
        public DateTime LastDateTime { get; private set; }

        /// <summary>
        /// Gets a reference to the object that was used to calculate the most recent date and time.
        /// </summary>
        public HiXObjectReference LinkedObjectId { get; private set; }

        /// <summary>
        /// Returns an error message that explains why a link with a specific object could not be established.
        /// </summary>
        public string ErrorMessage { get; private set; }

        /// <summary>
        /// Gets the task that determines the linked object.
        /// </summary>
        public Task<HiXObjectReference> DetermineLinkedObjectTask { get; internal set; }

        /// <summary>
        /// When the linked object cannot be resolved, LastDateTime keeps its default value and no
        /// answer date is fetched.
        /// </summary>
        public async Task InitializeAsync(IAnswerOverviewTemplate template, IPatientInfo patientInfo)
        {
            var linkedObjectClassId = ((AnswerOverviewTemplate)template).PatientStatusReport.ParamLogic;
            // An empty class id or "PATIENT_PATIENT" means the answers belong to the patient
            // itself, so the date query runs with a null LinkedObjectId.
            if (!string.IsNullOrEmpty(linkedObjectClassId) && linkedObjectClassId != "PATIENT_PATIENT")
            {
                // The task is stored before awaiting so callers can await the same lookup instead
                // of starting a second one.
                DetermineLinkedObjectTask = DetermineLinkedObjectIdAsync(patientInfo, linkedObjectClassId);
                LinkedObjectId = await DetermineLinkedObjectTask;
                // Stops before the date query, which would otherwise run for an unresolved object;
                // ErrorMessage then explains why.
                if (LinkedObjectId == null || LinkedObjectId.IsVoid)
                {
                    return;
                }
            }
            LastDateTime = await PatientStatusRepository.Instance.GetLastAnswerSetDateTimeServiceCaller(template.ObjectId, LinkedObjectId).ExecuteAsync();
        }

        /// <summary>
        /// Determines the record of the object to which an AnswerSet might be linked.
        /// If the template is linked an object, for example an admittance, this object is often found as the open
        /// or most recent record of that type. For example one might retrieve the most recent left admittance
        /// as a linked object. This retrieval is done in this method.
        /// </summary>
        /// <param name="patientInfo">The patientInfo of the patient.</param>
        /// <param name="classId">The request provided by the PatientStatusReport.</param>
        /// <returns>Returns the HiXObjectReference when the object was found</returns>
        public async Task<HiXObjectReference> DetermineLinkedObjectIdAsync(IPatientInfo patientInfo, string classId)
        {
            // A patient info that already carries an object of the requested class is used
            // directly, skipping the server calls below.
            if (patientInfo is IObjectsProviderSource objectsProvider)
            {
                var objectResult = objectsProvider.GetObjectsProviderId();
                // ObjectIds[0] holds the class id and ObjectIds[1] the object id; the code assumes
                // both indexes exist.
                if (objectResult.ObjectIds[0] == classId)
                {
                    return new HiXObjectReference(classId, objectResult.ObjectIds[1]);
                }
            }
            switch (classId)
            {
                case "DOSSIER_PATSDOSS":
                    {
                        return await GetPatientSubDossierAsync();
                    }
                case "OPNAME_OPNAME":
                    {
                        return await GetCurrentAdmittanceAsync(patientInfo);
                    }
                case "OK_OKINFO":
                    {
                        return await GetCurrentSurgicalProcedureAsync(patientInfo);
                    }
                default:
                    {
                        // Unsupported class ids are logged as a notice rather than thrown, so the
                        // caller just receives null.
                        ErrorMessage = string.Format(ResourceService.GetResource("DDR", "LinkedObjectNotSupported_Text"), classId);
                        LogService.LogNotice(ErrorMessage);
                        break;
                    }
            }
            return null;
        }

        /// <summary>
        /// A null result means the patient has no current admittance; a message is set and null is
        /// passed on.
        /// </summary>
        private async Task<HiXObjectReference> GetCurrentAdmittanceAsync(IPatientInfo patientInfo)
        {
            var result = await ActionLink.ExecuteAsync<HiXObjectReference>("Admittance/CurrentAdmittanceReferenceForPatient", patientInfo);
            if (result == null)
            {
                ErrorMessage = GetErrorMessage("Admittance");
            }
            return result;
        }

        private async Task<HiXObjectReference> GetCurrentSurgicalProcedureAsync(IPatientInfo patientInfo)
        {
            var result = await ActionLink.ExecuteAsync<HiXObjectReference>("Admittance/CurrentSurgicalProcedureReferenceForPatient", patientInfo);
            if (result == null)
            {
                ErrorMessage = GetErrorMessage("SurgicalProcedure");
            }
            return result;
        }

        /// <summary>
        /// Unlike the other lookups, this call reports its own error text, which is preferred over
        /// the generic resource message.
        /// </summary>
        private async Task<HiXObjectReference> GetPatientSubDossierAsync()
        {
            var result = await ActionLink.ExecuteAsync<IPatientSubDossierResult>("Worksetting/GetSingleActivePatientSubDossier");
            if (!result.HasError && result.PatientSubDossier != null)
            {
                return result.PatientSubDossier.ObjectId;
            }
            else
            {
                if (result.HasError)
                {
                    ErrorMessage = result.ErrorMessage;
                }
                else
                {
                    ErrorMessage = GetErrorMessage("Dossier");
                }
                return null;
            }
        }

        /// <summary>
        /// Fills the "CouldNotFindLinkedObject" format with the localized name of the object type,
        /// such as "Admittance".
        /// </summary>
        private string GetErrorMessage(string linkedObjectResourceKey)
        {
            return string.Format(ResourceService.GetResource("DDR", "CouldNotFindLinkedObject"), ResourceService.GetResource("DDR", linkedObjectResourceKey));
        }
    }
}
