using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Modules.OR.Publics.Models;
using ZenreNor.Mobile.Modules.OR.Repositories;
using ZenreNor.Mobile.Modules.SystemResources.Publics;
using System;
using System.Linq;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.OR.Models
{
    /// <summary>
    /// This model represents surgical procedures for a patient.
    /// </summary>
    [Model(OperatingRoomRepository.SurgeryScheduleClassId)]
    class SurgicalProcedure : ObjectModel, ISurgicalProcedure
    {
        private string _patientNumber;

        /// <inheritdoc />
        public SurgicalProcedure(ExchangeObject dataSource) : base(dataSource)
        {
        }

        /// <summary>
        /// Used to retreive the unique ID of the patient for which the surgical procedure exists.
        /// </summary>
        string IPatientInfo.PatientNumber
        {
            get
            {
                if (_patientNumber == null)
                {
                    // The cast is unchecked, so a value that is not an ObjectModel throws here
                    // rather than falling back.
                    ObjectModel patientModel = (ObjectModel)this["Patient"].Value;
                    // A patient reference with ids wins over the flat field; an empty id list
                    // falls back to the flat field.
                    if (patientModel != null && patientModel.ObjectId != null && patientModel.ObjectId.ObjectIds.Count() > 0)
                    {
                        // Single throws when the reference holds more than one id.
                        _patientNumber = patientModel.ObjectId.ObjectIds.Single();
                    }
                    else
                    {
                        // A missing or non-string value yields null. Null is not cached, so the
                        // lookup runs again on the next read.
                        _patientNumber = this["Patient.Patientnummer"].Value as string;
                    }
                }

                return _patientNumber;
            }
            // A value set here replaces the lazily read number, and later reads return it
            // unchanged.
            set
            {
                _patientNumber = value;
            }
        }

        /// <summary>
        /// Used to retrieve the phone number of the patient.
        /// </summary>
        string IPatientInfo.PhoneNumber1 => this["PatientPhoneNumber1"]?.Value as string;

        /// <summary>
        /// Used to retrieve the second phone number of the patient.
        /// </summary>
        string IPatientInfo.PhoneNumber2 => this["PatientPhoneNumber2"]?.Value as string;

        /// <summary>
        /// Dossier id and patient number are the same value, so a value set on PatientNumber also
        /// changes this.
        /// </summary>
        string IPatientDossier.Id => ((IPatientInfo)this).PatientNumber;

        /// <inheritdoc />
        public HiXObjectReference GetObjectsProviderId() => new HiXObjectReference(SystemResourcesContants.ObjectsProviderClassId, new[] { OperatingRoomRepository.SurgeryScheduleClassId, ObjectId.ObjectIds[0] });
    }
}
