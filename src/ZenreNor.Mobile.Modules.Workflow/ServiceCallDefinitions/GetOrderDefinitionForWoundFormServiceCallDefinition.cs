/*
 * Requests the order definition used by the wound form. It takes no constructor arguments, so
 * every instance makes the same request, using the OrderDefinition_V2 template with no view. It
 * runs at Module level and in ReadCallGroup mode.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Workflow.Contracts;

namespace ZenreNor.Mobile.Modules.Workflow.ServiceCallDefinitions
{
	[RequiresHasOperation(typeof(IOrderServiceAsync), "GetOrderDefinitionForWoundFormAsync")]
	internal class GetOrderDefinitionForWoundFormServiceCallDefinition : HasServiceCallDefinition<IOrderServiceAsync, ExchangeObject>, IPerformLiveCallDuringOfflineMode
	{
		/// <summary>
		/// This is a computed property rather than a constant, but it always returns the same name.
		/// </summary>
		private string DataTemplate => "OrderDefinition_V2";

		/// <inheritdoc />
		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Module;

		/// <inheritdoc />
		protected override ServiceCallDefinitionDataAccessMode DataAccessMode =>
			ServiceCallDefinitionDataAccessMode.ReadCallGroup;

		/// <inheritdoc />
		protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
		{
			// The view argument is null because this call has no per-instance view.
			ServiceViewOptions serviceViewOptions = CreateViewOptions(context, DataTemplate, null);
			return await GetService(context).GetOrderDefinitionForWoundFormAsync(serviceViewOptions);
		}
	}
}
