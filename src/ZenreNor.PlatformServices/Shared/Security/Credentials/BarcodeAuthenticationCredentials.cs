/*
 * Data-contract payload for barcode login: the scanned barcode, three barcode prefix strings,
 * birth date and gender, kiosk code and location, and a BarcodeLoginResult.
 */
using System;
using System.Runtime.Serialization;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Shared.Security.Credentials
{
    [Serializable]
    [DataContract(Namespace = SharedConstants.CSNamespace)]
    public sealed class BarcodeAuthenticationCredentials
    {
        [DataMember]
        public string AppointmentBarcodePrefix { get; set; }

        [DataMember]
        public BarcodeLoginResult AuthenticationResult { get; set; }

        [DataMember]
        public string Barcode { get; set; }

        /// <summary>
        /// Non-nullable DateTime, so an unset birth date serializes as DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime BirthDate { get; set; }

        [DataMember]
        public string CombiAppointmentBarcodePrefix { get; set; }

        [DataMember]
        public string Gender { get; set; }

        [DataMember]
        public string KioskCode { get; set; }

        [DataMember]
        public string Location { get; set; }

        [DataMember]
        public string PatientNumberBarcodePrefix { get; set; }
    }
}
