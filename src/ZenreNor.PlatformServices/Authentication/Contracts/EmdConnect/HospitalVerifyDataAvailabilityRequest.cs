using System;

namespace ZenreNor.PlatformServices.Authentication.Contracts.EmdConnect
{
    /// <summary>
    /// Encapsulates the details to be sent with a data availability request.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    public class HospitalVerifyDataAvailabilityRequest
    {
        /// <summary>
        /// The firstname of the patient.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string Firstname { get; set; }

        /// <summary>
        /// The lastname of the patient.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string Lastname { get; set; }

        /// <summary>
        /// The user role of the healthbox user, e.g. ARTS, VERPLEEGK, etc.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string Role { get; set; }

        /// <summary>
        /// The Ssin of the healthbox user.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string Ssin { get; set; }

        /// <summary>
        /// The RIZIV number of the healthbox user.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string Riziv { get; set; }
        
        /// <summary>
        /// The Ssin of the patient.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string PatientSsin { get; set; }
    }
}
