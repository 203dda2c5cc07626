/*
 * Wraps an exchange object as a homecare appointment whose readable fields depend on its data
 * template version. A versioner answers IsAtLeast checks. From V7 the type, start and end times,
 * description, memo and mutation reason are read, and from V8 the duration. Below those versions
 * the properties return empty, default, null or -1. AppointmentType and StartDateTime are captured
 * by EnsureFieldsHaveValue, while most other properties read the data source on each access.
 * Appointment and patient numbers are resolved lazily and cached.
 */
using System;
using System.Linq;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Modules.Agenda.Classes;
using ZenreNor.Mobile.Modules.Agenda.Constants;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Classes;
using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Interfaces;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;

namespace ZenreNor.Mobile.Modules.Agenda.Models
{
    [Model("AGENDA_AFSPRAAK", DataTemplate = "HomecareActivitiesOverviewDetailsTemplate")]
    internal class HomecareAppointment : ObjectModel, IHomecareAppointment, ISupportsDataTemplateVersioning, IStartDateTimeProvider
    {
        /// <summary>
        /// Decides which template-gated fields are read. It must exist before EnsureFieldsHaveValue
        /// runs in the constructor.
        /// </summary>
        private readonly DataTemplateVersioner _dataTemplateVersioner;
        /// <summary>
        /// Null means not yet resolved. An empty string is cached when there is no id.
        /// </summary>
        private string _appointmentNumber;
        private string _patientNumber;

        public string[] AllTemplates => DataTemplates.HomecareTemplateVersioning;
        public string CurrentTemplate => DataTemplate;

        public HomecareAppointment(ExchangeObject dataSource) : base(dataSource)
        {
            _dataTemplateVersioner = new SupportsMutationDataTemplateVersioner(this);
            // Fills AppointmentType and StartDateTime at once, since they are stored values rather
            // than computed ones.
            EnsureFieldsHaveValue();
        }

        /// <summary>
        /// Internal so it can be called again to refresh the two stored values from the current
        /// data. Below V7 both are reset to empty and default.
        /// </summary>
        internal void EnsureFieldsHaveValue()
        {
            if (_dataTemplateVersioner.IsAtLeast("HomecareAppointmentTemplate_V7"))
            {
                AppointmentType = (string) this["AfspraakTypeID"]?.Value ?? string.Empty;
                // A missing BeginDatumTijd value becomes the DateTime default instead of throwing.
                StartDateTime = ((DateTime?) this["BeginDatumTijd"]?.Value).GetValueOrDefault();
            }
            else
            {
                AppointmentType = string.Empty;
                StartDateTime = default(DateTime);
            }
        }

        public bool HasTransferal { get; set; }

        private bool IsCheckedIn
        {
            get
            {
                // A field counts as set only when it is non-null and not judged empty by
                // DateTimeUtil.IsEmptyDelphiDateTime.
                return this["Aankomsttijd"]?.Value != null && !DateTimeUtil.IsEmptyDelphiDateTime((DateTime)this["Aankomsttijd"]?.Value);
            }
        }

        private bool IsCheckedOut
        {
            get
            {
                return this["Vertrektijd"]?.Value != null && !DateTimeUtil.IsEmptyDelphiDateTime((DateTime)this["Vertrektijd"]?.Value);
            }
        }
        /// <summary>
        /// True when arrival is recorded and departure is not.
        /// </summary>
        public bool HasCheckedInNotCheckedOut => IsCheckedIn && !IsCheckedOut;
        public bool HasCheckedInAndCheckedOut => IsCheckedIn && IsCheckedOut;
        /// <summary>
        /// True unless both Aankomsttijd and Vertrektijd are set, so an appointment that is only
        /// checked in also counts.
        /// </summary>
        public bool HasNotCheckedInOrCheckedOut => IsCheckedIn != true || IsCheckedOut != true;
        public bool IsNotComplete => (string)this["Voldaan"]?.Value == AppointmentTypeConstants.STR_AppointmentNotComplete;
        public bool IsComplete => (string)this["Voldaan"]?.Value == AppointmentTypeConstants.STR_AppointmentIsComplete;

        /// <summary>
        /// Prefers the Patient.IsBirthday flag when present. Otherwise it compares the birth date
        /// with today, and it is false when neither value exists.
        /// </summary>
        public bool IsClientBirthday => 
            this["Patient.IsBirthday"].Value != null ? 
            (bool)this["Patient.IsBirthday"].Value : 
            this["Patient.GeboorteDatum"].Value != null && CheckPatientBirthday((DateTime)this["Patient.GeboorteDatum"].Value);

        public string AppointmentNumber
        {
            get
            {
                if (_appointmentNumber == null)
                {
                    // Single throws if the object id holds more than one id. No id gives an empty
                    // string.
                    _appointmentNumber = ObjectId?.ObjectIds.Any() == true ? ObjectId.ObjectIds.Single() : string.Empty;
                }

                return _appointmentNumber;
            }
        }

        public string PatientNumber
        {
            get
            {
                if (_patientNumber == null)
                {
                    // Uses the same lazy pattern as AppointmentNumber, read from the linked
                    // Patient object's id.
                    var patientObject = (ObjectModel) this["Patient"].Value;
                    if (patientObject != null && patientObject.ObjectId != null &&
                        patientObject.ObjectId.ObjectIds.Count() > 0)
                    {
                        _patientNumber = patientObject.ObjectId.ObjectIds.Single();
                    }
                    else
                    {
                        _patientNumber = "";
                    }
                }

                return _patientNumber;
            }
            // The number is derived only from the Patient object, so the setter throws
            // NotSupportedException.
            set { throw new NotSupportedException("Patient number cannot be set"); }
        }

        string IPatientInfo.PhoneNumber1 => this["PatientPhoneNumber1"]?.Value as string;
        string IPatientInfo.PhoneNumber2 => this["PatientPhoneNumber2"]?.Value as string;
        public string SubAgendaName => this["SubAgendaName"]?.Value as string;
        public string PractitionerId => this["UitvoerendArtsId"]?.Value as string;

        string IPatientDossier.Id => PatientNumber;

        public bool? RegisterCancelReason => (bool?) this["Agenda.AgendaInstellingen.RegistrerenRedenNietVoldaan"]?.Value;
        public DateTime Date => (DateTime) this["Datum"]?.Value;
        public string AppointmentType { get; private set; }
        public string Description =>
            _dataTemplateVersioner.IsAtLeast("HomecareAppointmentTemplate_V7")
                ? (string) this["Omschrijving"]?.Value
                : string.Empty;
        public string Memo =>
            _dataTemplateVersioner.IsAtLeast("HomecareAppointmentTemplate_V7")
                ? (string) this["Memo"]?.Value
                : string.Empty;
        public DateTime StartDateTime { get; private set; }

        /// <summary>
        /// From V7 it prefers PlanObject.EndDateTimePlan, then EindTijd. With neither, or below V7,
        /// it returns the DateTime default.
        /// </summary>
        public DateTime EndDateTime
        {
            get
            {
                if (_dataTemplateVersioner.IsAtLeast("HomecareAppointmentTemplate_V7"))
                {
                    if (this["PlanObject.EndDateTimePlan"]?.Value != null)
                    {
                        return (DateTime) this["PlanObject.EndDateTimePlan"]?.Value;
                    }

                    if (this["EindTijd"]?.Value != null)
                    {
                        return (DateTime) this["EindTijd"]?.Value;
                    }
                }

                return default(DateTime);
            }
        }

        public int Duration
        {
            get
            {
                // Below V8 the Duur field is not read and -1 is returned.
                return _dataTemplateVersioner.IsAtLeast("HomecareAppointmentTemplate_V8")
                    ? (int) this["Duur"]?.Value
                    : -1;
            }
        }
        public string MutationReasonObjectId =>
            _dataTemplateVersioner.IsAtLeast("HomecareAppointmentTemplate_V7")
                ? (string) this["RedenMutatieID"]?.Value
                : null;
        /// <summary>
        /// An appointment with no SubAgendaName value is treated as created offline.
        /// </summary>
        public bool IsCreatedOffline => this["SubAgendaName"]?.Value == null;

        public string PatientListName => throw new NotSupportedException();
        public string LocationDescription => throw new NotSupportedException();

        private bool CheckPatientBirthday(DateTime patientBirthday)
        {
            // The 12-hour shift moves a value stored at 23:00 to 11:00 on the next day, so that
            // day's day and month are compared with today. A midnight value keeps its own day. The
            // year is ignored.
            patientBirthday = patientBirthday.AddHours(12);
            var today = DateTime.Today;
            return patientBirthday.Day == today.Day && patientBirthday.Month == today.Month;
        }

        /// <summary>
        /// Returns the start time captured by EnsureFieldsHaveValue, not a fresh read.
        /// </summary>
        public DateTime ProvideStartDateTime()
        {
            return StartDateTime;
        }
    }
}
