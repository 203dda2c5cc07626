namespace ZenreNor.PlatformServices.Shared.Protocol
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Base class for all paging related information returned by the component implementation
    /// The component can return any of the provided derived classes.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    [KnownType(typeof(FixedSizePageInformation))]
    [KnownType(typeof(PeriodPageInformation))]
    [KnownType(typeof(NextPeriodPageInformation))]
    public abstract class PageInformation
    {
        /// <summary>
        /// Constructor
        /// </summary>
        protected PageInformation()
        {
        }

        /// <summary>
        /// Creates a clone 
        /// </summary>
        /// <returns></returns>
        protected internal abstract PageInformation Clone();
    }
}
