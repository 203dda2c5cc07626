using System;
using System.Linq;

namespace ZenreNor.PlatformServices.Authentication.Contracts
{
    /// <summary>
    /// Encapsulates information about a specific <see cref="FederatedAuthenticationMethod">federated authentication method</see>.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    public sealed class ServerAuthenticationMethodInfo
    {
        /// <summary>
        /// The identifier of the federated authentication method.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string Id { get; set; }

        /// <summary>
        /// The description of the federated authentication method.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string Description { get; set; }

        /// <summary>
        /// The definition of the federated authentication method.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string Definition { get; set; }
        
        /// <summary>
        /// A value indicating whether this <see cref="FederatedAuthenticationMethod">authentication method</see> is a delegation-only method.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public bool IsDelegationOnly { get; set; }

        /// <summary>
        /// Specifying which apps this authentication method will accept as audiences.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public Uri[] Audiences { get; set; }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            return String.Concat(Definition, " (", Id, " / ",  Description, ") ");
        }
    }
}
