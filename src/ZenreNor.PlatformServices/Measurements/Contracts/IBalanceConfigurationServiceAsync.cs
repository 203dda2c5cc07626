using System.Threading.Tasks;

using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Measurements.Contracts
{
	/// <summary>
	/// Async operations of IBalanceConfigurationService service
	/// </summary>
	[ServiceContract(Name="IBalanceConfigurationService", Namespace="http://schemas.zenrenor.com/platformservices/servicecontract")]
	public interface IBalanceConfigurationServiceAsync
	{
		/// <summary>
		/// BeginGetMyFluidBalanceTemplate. Async wrapper
		/// </summary>
		/// <param name="viewOptions">the options for the service</param>
		/// <returns>the exchange object containing the template</returns>
		[OperationContract(Name="GetMyFluidBalanceTemplate" )]
		[return: HiXClassId("METINGEN_FLDBSJA")]
		Task<ExchangeObject> GetMyFluidBalanceTemplateAsync ( ServiceViewOptions viewOptions );
	}
}
