using System.Threading.Tasks;

using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Dcr.Utilities;
using ZenreNor.PlatformServices.DCR.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Dcr.ServiceCallDefinitions
{
	/// <summary>
	///     <see cref="ServiceCallDefinition{TResult}" /> that calls the <see cref="IDcrRegistrationServiceAsync.GetDcrRegistrationCodeListFieldLookupForDraftAsync" /> service method.
	/// </summary>
	[RequiresHasOperation(typeof(IDcrRegistrationServiceAsync), nameof(IDcrRegistrationServiceAsync.GetDcrRegistrationCodeListFieldLookupForDraftAsync))]
	public class GetDcrRegistrationCodeListFieldLookupForDraftAsync : HasPagedCollectionServiceCallDefinition<IDcrRegistrationServiceAsync>,
		IPerformLiveCallDuringOfflineMode, ISupportsCustomSearching
	{
		/// <summary>
		/// Readonly state set once in the constructor; SearchText is the only value that changes
		/// between executions.
		/// </summary>
		private readonly string _dataTemplate;
		private readonly string _field;
		/// <summary>
		/// Stored but not sent to the service; the lookup is keyed on the object id and the field.
		/// </summary>
		private readonly string _classId;
		private readonly HiXObjectReference _objectId;
		private readonly string? _viewName;

		/// <summary>
		/// Default constructor for the <see cref="GetDcrRegistrationCodeListFieldLookupForDraftAsync"/> definition. When no view is supplied to the constructor, the one from the dcr registration context will be used.
		/// </summary>
		/// <param name="objectId">The object id of the dcr registration.</param>
		/// <param name="field">The field for which you want a lookup.</param>
		/// <param name="classId">The class id of the dcr registration to which the <paramref name="field"/> belongs..</param>
		/// <param name="dataTemplate">The data template to use for the service call.</param>
		/// <param name="viewName">The view to use for the service call. Use <see langword="null"/> to take the view from the dcr registration context.</param>
		internal GetDcrRegistrationCodeListFieldLookupForDraftAsync(HiXObjectReference objectId, string field, string classId, string dataTemplate = null,
			string? viewName = null)
		{
			_dataTemplate = dataTemplate;
			_viewName = viewName;
			_objectId = objectId;
			_field = field;
			_classId = classId;
		}

		/// <inheritdoc />
		public string SearchText { get; set; } = default!;

		/// <inheritdoc/>
		protected override ServiceCallDefinitionCacheMode CacheMode => ServiceCallDefinitionCacheMode.Disabled;

		/// <inheritdoc/>
		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ViewModel;

		/// <inheritdoc/>
		protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
		{
			var viewOptions = CreateQueryOptions(context, _dataTemplate, _viewName);
			// A null data template or view name is passed on, so the registration context view is
			// used.
			return GetService(context).GetDcrRegistrationCodeListFieldLookupForDraftAsync(_objectId, _field, SearchText, LookupType.Search, viewOptions);
		}
	}
}
