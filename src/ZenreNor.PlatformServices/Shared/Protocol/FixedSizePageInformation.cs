namespace ZenreNor.PlatformServices.Shared.Protocol
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// The paging information for a fixed sized page
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    public sealed class FixedSizePageInformation : PageInformation
    {
        /// <summary>
        /// Gets the is previous enabled.
        /// </summary>
        /// <value>
        /// The is previous enabled.
        /// </value>
        [DataMember]
        public bool IsPreviousEnabled { get; internal set; }
        /// <summary>
        /// Gets the is next enabled.
        /// </summary>
        /// <value>
        /// The is next enabled.
        /// </value>
        [DataMember]
        public bool IsNextEnabled { get; internal set; }

        /// <summary>
        /// Creates a clone 
        /// </summary>
        /// <returns></returns>
        protected internal override PageInformation Clone()
        {
            // Both flags are copied, so the clone has the same navigation state as this instance.
            return new FixedSizePageInformation()
            {
                IsNextEnabled = this.IsNextEnabled,
                IsPreviousEnabled = this.IsPreviousEnabled
            };
        }
    }
}
