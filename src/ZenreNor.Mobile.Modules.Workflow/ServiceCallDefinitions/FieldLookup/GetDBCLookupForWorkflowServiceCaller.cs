/*
 * Fetches a paged DBC lookup from the order service for one order, requesting physician, location
 * and optional start date. The constructor stores these four values and builds the view name once.
 * Each ExecuteCallAsync then builds query options from the call context with that view and passes
 * all four values to the service unchanged.
 */
using System;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Patient.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Workflow.Contracts;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Workflow.ServiceCallDefinitions.FieldLookup
{
	/// <summary>
	/// SearchDataSource for diagnoses and treatment code combinations lookup
	/// </summary>
	[RequiresHasOperation(typeof(IOrderServiceAsync), nameof(IOrderServiceAsync.GetDBCLookupForWorkflowAsync))]
	public class GetDBCLookupForWorkflowServiceCaller : HasPagedCollectionServiceCallDefinition<IOrderServiceAsync>, IPerformLiveCallDuringOfflineMode
	{
		/// <summary>
		/// Only the constructor assigns these fields, so every execution of one instance sends the
		/// same arguments.
		/// </summary>
		HiXObjectReference _order;
		HiXObjectReference _requestingPhysician;
		HiXObjectReference _location;
		/// <summary>
		/// Nullable, and passed on as is, so a missing start date reaches the service as null.
		/// </summary>
		DateTime? _startDate;
		string _view;


		#region Implementation of HasPagedCollectionServiceCallDefinition
		/// <inheritdoc />
		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.System;

		protected override string ResultClassId { get; } = "EPISODE_DBCPER";
		#endregion

		/// <summary>
		/// Constructs a GetDBCLookupForWorkflowServiceCaller.
		/// </summary>
		/// <param name="order">The order of which a diagnose needs to be determined</param>
		public GetDBCLookupForWorkflowServiceCaller(HiXObjectReference order, HiXObjectReference requestingPhysician, HiXObjectReference location, DateTime? startdate)
		{
			_order = order;
			_requestingPhysician = requestingPhysician;
			_location = location;
			_startDate = startdate;
			// The prefix and the name are joined directly with no separator, so the folder value
			// must end in whatever separator the view path needs.
			_view = ApplicationInfo.ApplicationViewFolder + "BillingDBCLookup";
		}

		/// <inheritdoc />
		protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
		{
			// The view goes in through the named viewName parameter, not as a data template.
			ServiceQueryOptions queryOptions = CreateQueryOptions(context, viewName: _view);
			return await GetService(context).GetDBCLookupForWorkflowAsync(_order, _requestingPhysician, _location, _startDate, queryOptions);
		}
	}
}
