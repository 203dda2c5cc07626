/*
 * Wraps an exchange object as a waiting-list entry with its registration time. Patient details are
 * exposed through explicit IPatientInfo and IPatientDossier members.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using System;
using ZenreNor.Mobile.Core;
using ZenreNor.PlatformServices.Shared.Protocol;
using static ZenreNor.PlatformServices.Shared.SharedConstants;
using System.Linq;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;

namespace ZenreNor.Mobile.Modules.Agenda.Models
{
    [Model("AGENDA_COMBINAT")]
    public class WaitingListAppointment : ObjectModel, IWaitingListAppointment
    {
        public WaitingListAppointment(ExchangeObject dataSource) : base(dataSource)
        {
        }

        public DateTime RegistrationDateTime => (DateTime) this["AanmeldDatum"]?.Value;

        private string _patientNumber;
        /// <summary>
        /// Resolved lazily from the Patient object's single id and cached, or empty when there is
        /// none. Unlike in HomecareAppointment, a set value replaces the cache and is returned from
        /// then on.
        /// </summary>
        string IPatientInfo.PatientNumber
        {
            get
            {
                if (_patientNumber == null)
                {
                    var patientObject = (ObjectModel)this["Patient"].Value;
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
            set { _patientNumber = value; }
        }

        /// <summary>
        /// The entry's own PhoneNumber1 or PhoneNumber2 wins when present. Otherwise the patient's
        /// number is used, and both may be null.
        /// </summary>
        string IPatientInfo.PhoneNumber1 => (this["PhoneNumber1"]?.Value == null) ? this["PatientPhoneNumber1"]?.Value as string : this["PhoneNumber1"]?.Value as string;
        string IPatientInfo.PhoneNumber2 => (this["PhoneNumber2"]?.Value == null) ? this["PatientPhoneNumber2"]?.Value as string : this["PhoneNumber2"]?.Value as string;

        /// <summary>
        /// Goes through the interface cast so the dossier id shares the cached, possibly assigned,
        /// patient number.
        /// </summary>
        string IPatientDossier.Id => ((IPatientInfo)this).PatientNumber;
    }
}
