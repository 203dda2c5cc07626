using System;
using System.Collections.Generic;
using ZenreNor.PlatformServices.Shared.Common;

namespace ZenreNor.PlatformServices.Authentication.Contracts
{
    /// <summary>
    /// Encapsulates the validation information of a MedMij authentication request.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    public class MedMijValidationInformation
    {
        /// <summary>
        /// A value indicating whether the request is valid.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public bool Valid { get; set; }

        /// <summary>
        /// The <see cref="MedMijValidationStatus">status</see> of the validation.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public MedMijValidationStatus Status { get; set; }

        /// <summary>
        /// The audience of the request.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public List<string> Audience { get; set; }

        /// <summary>
        /// The ZPL-id of the request.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string ZplId { get; set; }

        /// <summary>
        /// The return-url of the request.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string ReturnUrl { get; set; }

        /// <summary>
        /// The authentication methods of the request.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public StringHashSetCI AuthenticationMethodsReferences
        {
            get { return _authenticationMethodsReferences ?? (_authenticationMethodsReferences = new StringHashSetCI()); }
            private set { _authenticationMethodsReferences = value; }
        }
        private StringHashSetCI _authenticationMethodsReferences;
        
        /// <summary>
        /// The birthdate of the patient.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public DateTime? Birthdate { get; set; }
    }
}
