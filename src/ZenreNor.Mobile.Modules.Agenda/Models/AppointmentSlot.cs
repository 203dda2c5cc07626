/*
 * Wraps an AGENDA_AFSPRAAKSLOT exchange object as a slot model and reads its values through the
 * ObjectModel indexer by field path. Most appointment details come from AppointmentField, the
 * nested "Afspraak" value cast to Appointment. AppointmentType, Date and GetObjectsProviderId
 * dereference that value directly, so they need it to be present. PatientNumber and
 * AppointmentNumber are derived once from object ids and cached in private fields. Phone numbers
 * and the dossier id are exposed through explicit interface implementations.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Modules.Agenda.Constants;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Interfaces;
using ZenreNor.Mobile.Modules.SystemResources.Publics;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Linq;

namespace ZenreNor.Mobile.Modules.Agenda.Models
{
    /// <summary>
    /// A representation of an appointmentSlot (AGENDA_APPTMTSLT).
    /// </summary>
    [Model("AGENDA_AFSPRAAKSLOT")]
    public class AppointmentSlot : ObjectModel, IAppointmentSlot, ISupportsDataTemplateVersioning, IHasParentGroupAppointment
    {
        /// <summary>
        /// Cache for PatientNumber. Null means it has not been computed yet, and an empty string
        /// means no patient id was found.
        /// </summary>
        private string _patientNumber;

        /// <summary>
        /// Template versions come from DataTemplates.ConsultationTemplateVersioning, and
        /// CurrentTemplate is the data template of this object.
        /// </summary>
        public string[] AllTemplates => DataTemplates.ConsultationTemplateVersioning;

        public string CurrentTemplate => DataTemplate;

        private string _appointmentNumber;

        /// <inheritdoc />
        public AppointmentSlot(ExchangeObject dataSource) : base(dataSource)
        {
        }

        /// <summary>
        /// The patientnumber to which this appointment belongs.
        /// </summary>
        public string PatientNumber
        {
            get
            {
                // The value is computed only on the first read, and an empty-string result is
                // cached as well, so the lookup is not repeated.
                if (_patientNumber == null)
                {
                    // The indexer is used without a null check here, and a value that is not an
                    // ObjectModel makes the cast throw.
                    var patientObject = (ObjectModel) this["Patient"].Value;
                    if (patientObject != null && patientObject.ObjectId != null && patientObject.ObjectId.ObjectIds.Count() > 0)
                    {
                        // Single() needs exactly one id: an id list of ["123"] yields "123", while
                        // two ids throw InvalidOperationException.
                        _patientNumber = patientObject.ObjectId.ObjectIds.Single();
                    }
                    else
                    {
                        _patientNumber = string.Empty;
                    }
                }
                return _patientNumber;
            }
            // Setting null clears the cache, so the next get derives the number from "Patient"
            // again.
            set => _patientNumber = value;
        }

        /// <inheritdoc />
        string IPatientInfo.PhoneNumber1 => AppointmentField.PhoneNumber1;

        /// <inheritdoc />
        string IPatientInfo.PhoneNumber2 => AppointmentField.PhoneNumber2;

        /// <inheritdoc />
        string IPatientDossier.Id => ((IPatientInfo)this).PatientNumber;

        /// <summary>
        /// The appointment number.
        /// </summary>
        public string AppointmentNumber
        {
            get
            {
                if (_appointmentNumber == null)
                {
                    // If AppointmentField is null, the null-conditional access gives null and the
                    // result is an empty string. There is no setter, so the first computed value
                    // stays for the object's lifetime.
                    _appointmentNumber =  AppointmentField?.ObjectId != null && AppointmentField.ObjectId.ObjectIds.Any() ? AppointmentField.ObjectId.ObjectIds.Single() : string.Empty;
                }
                return _appointmentNumber;
            }
        }

        /// <summary>
        /// The SA_Naam value of Subagenda.
        /// </summary>
        public string SubAgendaName => this["SubAgendaName"]?.Value as string;

        /// <summary>
        /// The Appointment
        /// </summary>
        public Appointment AppointmentField => this["Afspraak"]?.Value as Appointment;

        /// <summary>
        /// The appointment type.
        /// </summary>
        public string AppointmentType => AppointmentField.AppointmentType;

        /// <summary>
        /// The description of the program or location of the department.
        /// </summary>
        public string LocationDescription => this["ProgramOrLocationDescription"]?.Value as string;

        /// <summary>
        /// The description of the patientlist. 
        /// </summary>
        public string PatientListName => this["PatientListName"]?.DisplayValue;

        /// <summary>
        /// Gets whether or not this is an parentGroupAppointment.
        /// </summary>
        public bool IsParentGroupAppointment => (this["Afspraak.IsOuderGroepsAfspraak"]?.Value as bool?) ?? false;

        /// <inheritdoc />
        public DateTime Date => AppointmentField.LegacyDate;

        /// <inheritdoc />
        public bool IsConsultationDatatemplateV3 => DataTemplate.Equals("ConsultationTemplate_V3", StringComparison.OrdinalIgnoreCase);

        /// <inheritdoc />
        public HiXObjectReference GetObjectsProviderId()
            => new HiXObjectReference(SystemResourcesContants.ObjectsProviderClassId, new[] {"AGENDA_AFSPRAAK", AppointmentField.ObjectId.ObjectIds[0]});
    }
}
