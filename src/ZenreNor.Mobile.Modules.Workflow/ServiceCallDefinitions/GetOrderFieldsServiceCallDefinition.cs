/*
 * Loads one order's field values through GetOrderAsync. It uses the fixed OrderFieldValues
 * template and a view name given by the caller. It shares the service operation with the read-only
 * order definition and differs from it only in the template it asks for and the template it
 * declares as required.
 */
using System.Dynamic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Patient.Publics.Entities;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Workflow.Contracts;

namespace ZenreNor.Mobile.Modules.Workflow.ServiceCallDefinitions
{
	/// <summary>
	/// The declared template matches the DataTemplate constant used in ExecuteCallAsync.
	/// </summary>
	[RequiresHasDataTemplate("OrderFieldValues")]
	[RequiresHasOperation(typeof(IOrderServiceAsync), "GetOrderAsync")]
	public class GetOrderFieldsServiceCallDefinition : HasServiceCallDefinition<IOrderServiceAsync, ExchangeObject>, IPerformLiveCallDuringOfflineMode
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="GetOrderFieldsServiceCallDefinition"/> class.
		/// </summary>
		/// <param name="orderId">The identifier of the order.</param>
		/// <param name="viewName">Name of the view.</param>
		public GetOrderFieldsServiceCallDefinition(HiXObjectReference orderId, string viewName)
		{
			// Both values are readonly, so an instance always describes the same request.
			_orderId = orderId;
			_viewName = viewName;
		}
		
		private readonly HiXObjectReference _orderId;
		/// <summary>
		/// Unlike the read-only order definition, there is no version check, so this name is always
		/// used.
		/// </summary>
		private const string DataTemplate = "OrderFieldValues";
		private readonly string _viewName;
		protected override string ResultClassId => "ORDERCOM_ORDER";
		/// <inheritdoc />
		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Application;
		/// <inheritdoc />
		protected override ServiceCallDefinitionDataAccessMode DataAccessMode =>
			ServiceCallDefinitionDataAccessMode.ReadCallGroup;
		/// <inheritdoc />
		protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
		{
			// Builds view options, not query options, despite the local variable's name, because
			// GetOrderAsync takes a ServiceViewOptions.
			ServiceViewOptions serviceQueryOptions = CreateViewOptions(context, DataTemplate, _viewName);
			return await GetService(context).GetOrderAsync(_orderId, serviceQueryOptions);
		}
	}
}
