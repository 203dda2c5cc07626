/*
 * Wraps an exchange object registered under the model key "OPNAME_OPNMUT" and reads all its data
 * through the base indexer. The patient number comes from the object id of the "Opname.Patient"
 * field and is cached once found. The dossier id reuses that number, and the objects-provider
 * reference is built from the linked admittance's first object id.
 */
using System.Linq;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Modules.Admittance.Publics.Models;
using ZenreNor.Mobile.Modules.SystemResources.Publics;
using ZenreNor.PlatformServices.Extensions;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Admittance.Models
{
    /// <inheritdoc cref="IAdmissionPeriodObject"/>
    /// <summary>
    /// Model van een opnameperiode-object.
    /// </summary>
    [Model("OPNAME_OPNMUT")]
    public class AdmissionPeriodObject : ObjectModel, IPatientInfo, IPatientDossier, IAdmissionPeriodObject, IObjectsProviderSource
    {
        /// <summary>
        /// Holds the resolved patient number; null means not resolved yet, and the interface setter
        /// can overwrite it.
        /// </summary>
        private string _patientNumber;

        public AdmissionPeriodObject(ExchangeObject dataSource) : base(dataSource)
        {
        }

        /// <inheritdoc />
        string IPatientInfo.PatientNumber
        {
            get
            {
                // If the object id is null or void, the field stays null and the lookup is
                // repeated on every get.
                if (_patientNumber == null)
                {
                    // The field value must be a CustomObjectModel<ExchangeObject>, or the cast
                    // throws; Single then requires exactly one object id.
                    var objectId = ((CustomObjectModel<ExchangeObject>) this["Opname.Patient"].Value).ObjectId;
                    if (!objectId.IsNullOrVoid())
                        _patientNumber = objectId.ObjectIds.Single();                        
                }
                return _patientNumber;
            }
            set { _patientNumber = value; }
        }

        string IPatientInfo.PhoneNumber1
        {
            get
            {
                // The null-conditional and "as" give null when the field is absent or its value is
                // not a string.
                return this["PatientPhoneNumber1"]?.Value as string;
            }
        }

        string IPatientInfo.PhoneNumber2
        {
            get
            {
                return this["PatientPhoneNumber2"]?.Value as string;
            }
        }

        /// <summary>
        /// Goes through the interface cast because PatientNumber is implemented explicitly, so the
        /// dossier id and the patient number stay equal.
        /// </summary>
        string IPatientDossier.Id => ((IPatientInfo)this).PatientNumber;

        public IAdmittance Admittance => (this["Opname"]?.Value as IAdmittance);

        /// <summary>
        /// Needs Admittance to be non-null and an IObjectModel; only its first object id is paired
        /// with "OPNAME_OPNAME".
        /// </summary>
        public HiXObjectReference GetObjectsProviderId()
            => new HiXObjectReference(SystemResourcesContants.ObjectsProviderClassId, new[] { "OPNAME_OPNAME", ((IObjectModel)Admittance).ObjectId.ObjectIds[0] });
    }
}
