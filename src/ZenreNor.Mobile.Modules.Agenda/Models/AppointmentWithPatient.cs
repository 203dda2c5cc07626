/*
 * Base model for appointments that belong to a patient. PatientNumber is derived lazily from the
 * single object id of the "Patient" field and cached, with an empty string when that field has no
 * id. Each phone number prefers the appointment's own field and falls back to the patient's field
 * only when the appointment value is null.
 */
using System.Linq;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Agenda.Models
{
    /// <summary>
    /// A representation of an agenda appointment that belongs to a patient.
    /// </summary>
    public class AppointmentWithPatient : ObjectModel, IPatientInfo
    {
        /// <summary>
        /// Lazy cache where null means not yet computed. Assigning null through the setter forces
        /// the next read to recompute.
        /// </summary>
        private string _patientNumber;

        /// <inheritdoc />
        public AppointmentWithPatient(ExchangeObject dataSource) : base(dataSource)
        {
        }

        /// <inheritdoc />
        public string PatientNumber
        {
            get
            {
                if (_patientNumber == null)
                {
                    var patientObject = (ObjectModel) this["Patient"].Value;
                    // Count() > 0 guards the Single() call below, and Single() still throws when
                    // there is more than one id.
                    if (patientObject != null && patientObject.ObjectId != null && patientObject.ObjectId.ObjectIds.Count() > 0)
                    {
                        _patientNumber = patientObject.ObjectId.ObjectIds.Single();
                    }
                    else
                    {
                        _patientNumber = string.Empty;
                    }
                }
                return _patientNumber;
            }
            set => _patientNumber = value;
        }

        /// <inheritdoc />
        public string PhoneNumber1 => this["PhoneNumber1"]?.Value == null ? this["PatientPhoneNumber1"]?.Value as string : this["PhoneNumber1"]?.Value as string;

        /// <inheritdoc />
        public string PhoneNumber2 => this["PhoneNumber2"]?.Value == null ? this["PatientPhoneNumber2"]?.Value as string : this["PhoneNumber2"]?.Value as string;

        /// <inheritdoc />
        string IPatientDossier.Id => ((IPatientInfo)this).PatientNumber;
    }
}
