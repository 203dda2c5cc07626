/*
 * Wraps a patient exchange object and exposes its number, phone numbers and current admittance.
 * Unlike the recent-patient wrapper, it takes the number from this object's own id.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Modules.Patient.Publics.Models;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Linq;

namespace ZenreNor.Mobile.Modules.Patient.Models
{
    /// <summary>
    /// An <see cref="IPatientObject"/> implementation to represent a patient.
    /// </summary>
    [Model("PATIENT_PATIENT")]
    internal class PatientObject : ObjectModel, IPatientObject
    {
        /// <inheritdoc />
        public PatientObject(ExchangeObject dataSource) : base(dataSource) { }
        public IObjectModel CurrentAdmittance
        {
            // Null when the admission field is missing or its value is not an object model.
            get => this["ActueleOpname"]?.Value as IObjectModel;
        }

        private string _patientNumber;
        /// <inheritdoc />
        string IPatientInfo.PatientNumber
        {
            get
            {
                if (_patientNumber == null)
                {
                    // Single requires exactly one id part and throws otherwise; the value stays
                    // cached until the setter overwrites it.
                    _patientNumber = ObjectId.ObjectIds.Single();
                }
                return _patientNumber;

            }
            set
            {
                _patientNumber = value;
            }
        }
        string IPatientInfo.PhoneNumber1 => this["PatientPhoneNumber1"]?.Value as string;
        string IPatientInfo.PhoneNumber2 => this["PatientPhoneNumber2"]?.Value as string;
        /// <summary>
        /// Delegates to the explicit PatientNumber implementation, so the id and the number always
        /// agree.
        /// </summary>
        string IPatientDossier.Id => ((IPatientInfo)this).PatientNumber;
    }
}
