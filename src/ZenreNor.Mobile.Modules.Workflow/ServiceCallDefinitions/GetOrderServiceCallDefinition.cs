/*
 * Loads an order for read-only display through GetOrderAsync. At call time it chooses between the
 * ReadOnlyOrder_V2 and ReadOnlyOrder templates, adds the caller's view name, and returns the
 * ExchangeObject at Application level in ReadCallGroup mode.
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
	/// The declared template is the older name, which is the fallback the version check may return.
	/// </summary>
	[RequiresHasDataTemplate("ReadOnlyOrder")]
	[RequiresHasOperation(typeof(IOrderServiceAsync), "GetOrderAsync")]
	public class GetOrderServiceCallDefinition : HasServiceCallDefinition<IOrderServiceAsync, ExchangeObject>, IPerformLiveCallDuringOfflineMode
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="GetOrderServiceCallDefinition"/> class.
		/// </summary>
		/// <param name="orderId">The identifier of the order.</param>
		/// <param name="viewName">Name of the view.</param>
		public GetOrderServiceCallDefinition(HiXObjectReference orderId, string viewName)
		{
			// Neither argument is checked; both are passed unchanged to the service call.
			_orderId = orderId;
			_viewName = viewName;
		}

		private readonly HiXObjectReference _orderId;
		private readonly string _viewName;
		/// <summary>
		/// Expression-bodied, so the class id is returned on each read instead of being stored.
		/// </summary>
		protected override string ResultClassId => "ORDERCOM_ORDER";
		/// <inheritdoc />
		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Application;
		/// <inheritdoc />
		protected override ServiceCallDefinitionDataAccessMode DataAccessMode =>
			ServiceCallDefinitionDataAccessMode.ReadCallGroup;
		/// <inheritdoc />
		protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
		{
			// The version check runs on every execution, before the options are built, so each
			// call picks up the current choice of template.
			string dataTemplate = await VersionChecker.DataTemplateVersionerAsync("ReadOnlyOrder_V2", "ReadOnlyOrder");
			// The local variable holds view options despite its name, and it carries the chosen
			// template plus _viewName.
			ServiceViewOptions serviceQueryOptions = CreateViewOptions(context, dataTemplate, _viewName);
			return await GetService(context).GetOrderAsync(_orderId, serviceQueryOptions);
		}
	}
}
