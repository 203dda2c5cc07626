using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Measurements.Contracts
{
	/// <summary>
	/// The service that handles the fluid balance configuration.
	///
	/// This service exposes a web method that returns the fluid balance template.
	/// </summary>
	[ServiceContract(Namespace="http://schemas.zenrenor.com/platformservices/servicecontract")]
	public interface IBalanceConfigurationService
	{
		/// <summary>
		/// Returns the MyFluidBalanceTemplate
		/// </summary>
		/// <param name="viewOptions">the options for the service</param>
		/// <returns>the exchange object containing the template</returns>
		[OperationContract]
		[return: HiXClassId("METINGEN_FLDBSJA")]
		ExchangeObject GetMyFluidBalanceTemplate ( ServiceViewOptions viewOptions );
	}
}
