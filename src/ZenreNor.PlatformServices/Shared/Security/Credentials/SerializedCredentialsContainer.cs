/*
 * Wire wrapper holding credentials and enrollment already serialized to strings, as built by the
 * token providers before a second serialization.
 */
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Shared.Security.Credentials
{
    [Serializable]
    [DataContract(Namespace = SharedConstants.CSNamespace)]
    public sealed class SerializedCredentialsContainer
    {
        private SerializedCredentialsContainer() {}
        public SerializedCredentialsContainer(string serializedCredentials, string serializedEnrollment): this()
        {
            // Both strings are null-checked but may be empty; the providers pass an empty
            // enrollment string when there is none.
            if (serializedCredentials == null)
            {
                throw new ArgumentNullException("serializedCredentials");
            }
            if (serializedEnrollment == null)
            {
                throw new ArgumentNullException("serializedEnrollment");
            }
            SerializedCredentials = serializedCredentials;
            SerializedEnrollment = serializedEnrollment;
        }

        /// <summary>
        /// Private setters leave the values as constructed or as deserialized.
        /// </summary>
        [DataMember]
        public string SerializedCredentials { get; private set; }
        
        [DataMember]
        public string SerializedEnrollment { get; private set; }
    }
}
