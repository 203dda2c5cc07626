using System;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.DCR.Contracts
{
    /// <summary>
    /// Episodes and attentions of the primary care registrations of the patient in context.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
    public interface IDcrPrimaryCareService
    {
        /// <summary>
        /// Gets the primary care episodes from <paramref name="fromDate"/> on, only the active ones
        /// when <paramref name="activeOnly"/> is set.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        ExchangeCollection GetPrimaryCareEpisodes(DateTime fromDate, bool activeOnly, ServiceQueryOptions options);

        /// <summary>
        /// Gets the attentions from <paramref name="fromDate"/> on, only the active ones when
        /// <paramref name="activeOnly"/> is set.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        ExchangeCollection GetAttentions(DateTime fromDate, bool activeOnly, ServiceQueryOptions options);
    }
}
