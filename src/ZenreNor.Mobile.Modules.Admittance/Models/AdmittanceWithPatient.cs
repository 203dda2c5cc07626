/*
 * Exposes patient details stored in an admittance's fields. The patient number comes from the id
 * of the linked "Patient" object model and is cached after the first read. Phone numbers prefer
 * the admittance-level fields and fall back to the patient-level ones, and the dossier Id reuses
 * the patient number.
 */
using System.Linq;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data.Images;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Admittance.Models
{
    /// <summary>
    /// Access to admittances of patients.
    /// </summary>
    public class AdmittanceWithPatient : ObjectModel, IPatientInfo, IPatientDossier
    {
        private string _patientNumber;

        /// <summary>Initializes a new instance of the <see cref="AdmittanceWithPatient" /> class.</summary>
        public AdmittanceWithPatient(ExchangeObject dataSource)
          : base(dataSource)
        {
        }

        string IPatientInfo.PatientNumber
        {
            get
            {
                // String.Empty marks "no patient id", so the lookup runs only once. The setter can
                // replace the cached value.
                if (this._patientNumber == null)
                {
                    CustomObjectModel<ExchangeObject> customObjectModel = (ObjectModel) this["Patient"].Value;
                    // Single requires exactly one id, so a patient with more than one id would
                    // throw here.
                    if ((CustomObjectModel<ExchangeObject>) null != customObjectModel && customObjectModel.ObjectId != null && customObjectModel.ObjectId.ObjectIds.Count<string>() > 0)
                        this._patientNumber = customObjectModel.ObjectId.ObjectIds.Single<string>();
                    else
                        this._patientNumber = string.Empty;
                }
                return this._patientNumber;
            }
            set => this._patientNumber = value;
        }

        /// <inheritdoc />
        public string PhoneNumber1
        {
            get
            {
                // A null or absent PhoneNumber1 field falls back to PatientPhoneNumber1. A value
                // that is not a string yields null.
                return this["PhoneNumber1"]?.Value == null ? this["PatientPhoneNumber1"]?.Value as string : this["PhoneNumber1"]?.Value as string;
            }
        }

        /// <inheritdoc />
        public string PhoneNumber2
        {
            get
            {
                return this["PhoneNumber2"]?.Value == null ? this["PatientPhoneNumber2"]?.Value as string : this["PhoneNumber2"]?.Value as string;
            }
        }

        

        /// <summary>
        /// The dossier Id equals the patient number, so it is an empty string when the patient has
        /// no id.
        /// </summary>
        string IPatientDossier.Id => ((IPatientInfo) this).PatientNumber;
    }
}
