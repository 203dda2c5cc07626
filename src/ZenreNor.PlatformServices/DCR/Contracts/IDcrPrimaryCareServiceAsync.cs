using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.DCR.Contracts
{
    /// <summary>
    /// Task-based form of <see cref="IDcrPrimaryCareService"/>; the Names bind it to the same
    /// contract and operations.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract", Name = "IDcrPrimaryCareService")]
    public interface IDcrPrimaryCareServiceAsync
    {
        /// <summary>
        /// Gets the primary care episodes from <paramref name="fromDate"/> on, only the active ones
        /// when <paramref name="activeOnly"/> is set.
        /// </summary>
        [OperationContract(Name = "GetPrimaryCareEpisodes")]
        [HiXPatientRequired]
        Task<ExchangeCollection> GetPrimaryCareEpisodesAsync(DateTime fromDate, bool activeOnly, ServiceQueryOptions options);

        /// <summary>
        /// Gets the attentions from <paramref name="fromDate"/> on, only the active ones when
        /// <paramref name="activeOnly"/> is set.
        /// </summary>
        [OperationContract(Name = "GetAttentions")]
        [HiXPatientRequired]
        Task<ExchangeCollection> GetAttentionsAsync(DateTime fromDate, bool activeOnly, ServiceQueryOptions options);
    }
}
