/*
 * Wraps a recently used patient entry as patient info, taking the patient number from the id of
 * the nested Patient object and the phone numbers from the entry's own fields.
 */
using System.Linq;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Modules.Patient.Publics.Models;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Patient.Models
{
    /// <summary>
    /// An <see cref="IPatientInfo"/> implementation to represent a MRU patient.
    /// </summary>
    internal class PatientMruObject : ObjectModel, IPatientInfo
    {
        /// <inheritdoc />
        public PatientMruObject(ExchangeObject dataSource) : base(dataSource) { }
        
        private string _patientNumber;
        /// <inheritdoc />
        string IPatientInfo.PatientNumber
        {
            get
            {
                if (_patientNumber == null)
                {
                    // Single throws unless the nested object's id has exactly one part; the result
                    // is cached, and the setter can replace it.
                    _patientNumber =
                        ((ObjectModel)this["Patient"].Value)
                        .ObjectId.ObjectIds.Single();
                }
                return _patientNumber;

            }
            set
            {
                _patientNumber = value;
            }
        }
        /// <summary>
        /// Null when the field is absent or its value is not a string, and it is read again on each
        /// access.
        /// </summary>
        string IPatientInfo.PhoneNumber1 => this["PatientPhoneNumber1"]?.Value as string;
        string IPatientInfo.PhoneNumber2 => this["PatientPhoneNumber2"]?.Value as string;
        /// <summary>
        /// The dossier id is the patient number, so it shares the same cache and the same failure
        /// case.
        /// </summary>
        string IPatientDossier.Id => ((IPatientInfo)this).PatientNumber;
    }
}
