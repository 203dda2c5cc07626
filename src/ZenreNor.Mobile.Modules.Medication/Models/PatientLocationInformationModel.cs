using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Modules.Medication.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;

namespace ZenreNor.Mobile.Modules.Medication.Models
{
    /// <summary>
    /// A model representing information related to a 
    /// patient and its location in the hospital.
    /// </summary>
    public class PatientLocationInformationModel : ObjectModel, IPatientLocationInformationModel
    {
        /// <summary>
        /// The hospital number of the patient.
        /// </summary>
        public string PatientNumber
        {
            // Read from the "PatientNummer" exchange field.
            get { return (string)this["PatientNummer"].Value; }
            // The number comes from the data source only; setting it always throws.
            set { throw new NotSupportedException(); }
        }

        /// <summary>
        /// The null-conditional and the "as" cast give null when the value is missing or not a
        /// string.
        /// </summary>
        string IPatientInfo.PhoneNumber1 => this["PatientPhoneNumber1"]?.Value as string;

        string IPatientInfo.PhoneNumber2 => this["PatientPhoneNumber2"]?.Value as string;

        /// <summary>
        /// Id for patient dossier
        /// </summary>
        string IPatientDossier.Id => PatientNumber;

        /// <summary>
        /// Creates a new instance of <see cref="PatientLocationInformationModel"/> 
        /// with the given data as a source.
        /// </summary>
        /// <param name="dataSource">The data to be used as a source. May not be <c>null</c>.</param>
        public PatientLocationInformationModel(ExchangeObject dataSource) : base(dataSource)
        {

        }
    }
}
