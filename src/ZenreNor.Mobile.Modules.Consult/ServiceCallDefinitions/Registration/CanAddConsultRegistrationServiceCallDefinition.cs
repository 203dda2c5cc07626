/*
 * Asks the consult registration service whether a consult registration may be added, passing no
 * arguments and no view options, and hands back its bool answer unchanged.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Consult.Contracts;

namespace ZenreNor.Mobile.Modules.Consult.ServiceCallDefinitions.Registration
{
	[RequiresHasOperation(typeof(IConsultRegistrationServiceAsync), nameof(IConsultRegistrationServiceAsync.CanAddConsultRegistrationAsync))]
	internal class CanAddConsultRegistrationServiceCallDefinition : HasServiceCallDefinition<IConsultRegistrationServiceAsync, bool>
	{
		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.SystemResourcesOutOfBox;
		/// <summary>
		/// Left empty because the answer is a plain bool with no object class.
		/// </summary>
		protected override string ResultClassId => string.Empty;

		protected override async Task<bool> ExecuteCallAsync(ServiceCallContext context)
		{
			return await GetService(context).CanAddConsultRegistrationAsync();
		}
	}
}
