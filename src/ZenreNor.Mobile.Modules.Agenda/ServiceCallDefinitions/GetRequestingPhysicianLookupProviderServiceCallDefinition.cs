/*
 * Serves lookup data for choosing a requesting physician on an appointment. The constructor
 * obtains a paged service caller from FieldLookupRepository for the appointment. Fetching the list
 * runs that caller, and for appointments that are not group parents it first sets a live context
 * by patient number. Fetching a single item asks the repository for the filtered physician entry.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions.Unsafe;
using ZenreNor.Mobile.Modules.Agenda.Models;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.Agenda.Publics.Repositories;
using ZenreNor.Mobile.Modules.Agenda.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;
using IPatientInfo = ZenreNor.Mobile.Core.Models.IPatientInfo;

namespace ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions
{
    /// <inheritdoc />
    public class GetRequestingPhysicianLookupProviderServiceCallDefinition : LookupProvider
    {
        private readonly AppointmentWithPatient _appointment;

        /// <inheritdoc />
        public GetRequestingPhysicianLookupProviderServiceCallDefinition(AppointmentWithPatient appointment)
        {
            _appointment = appointment;

            // The caller is built once here and reused by each FetchLookupCollection call.
            ServiceCaller = FieldLookupRepository.Instance.GetRequestingPhysicianLookup(_appointment).AsPager();
        }

        /// <inheritdoc />
        public override async Task<IEnumerable<IObjectModel>> FetchLookupCollection()
        {
            // Appointments that are not IAppointment, or that are parent group appointments, skip
            // the live context step.
            if (_appointment is IAppointment appointment && !appointment.IsParentGroupAppointment)
            {
                // The cast requires the appointment to implement IPatientInfo; otherwise it throws
                // InvalidCastException.
                await ServiceCaller.SetLiveContextAsync(((IPatientInfo)_appointment).PatientNumber);
            }

            return (await ServiceCaller.ExecuteAsync()).Result;
        }

        /// <inheritdoc />
        public override async Task<IObjectModel> FetchItemAsync(HiXObjectReference hiXObjectReference)
        {
            // Null or void references return null without any repository call.
            if (hiXObjectReference != null && !hiXObjectReference.IsVoid)
            {
                return await FieldLookupRepository.Instance.GetFilteredRequestingPhysicianFromLookup(_appointment, hiXObjectReference);
            }

            return null;
        }

        /// <inheritdoc />
        public override Task<IList> FetchSelectedItemsAsync(List<HiXObjectReference> hiXObjectReferences)
        {
            throw new NotImplementedException("Multiselect has not been implemented for GetRequestingPhysicianLookupProviderServiceCallDefinition");
        }
    }
}
