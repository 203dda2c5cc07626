/*
 * Runs a search lookup for one field of a registration draft against a view. The constructor
 * stores the object reference, field, class id, template and view name, and callers set SearchText
 * before execution. ExecuteCallAsync builds query options, derives a ViewIdentity, and sends the
 * object, view identity, field, search text and LookupType.Search to
 * GetDcrRegistrationViewFieldLookupForDraftAsync. CacheMode is Disabled, so lookups are not
 * cached.
 */
using System.Threading.Tasks;

using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.DCR.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Dcr.ServiceCallDefinitions
{
	/// <summary>
	///     <see cref="ServiceCallDefinition{TResult}" /> that calls the <see cref="IDcrRegistrationServiceAsync.GetDcrRegistrationViewFieldLookupForDraftAsync" /> service method.
	/// </summary>
	[RequiresHasOperation(typeof(IDcrRegistrationServiceAsync), nameof(IDcrRegistrationServiceAsync.GetDcrRegistrationViewFieldLookupForDraftAsync))]
	public class GetViewFieldLookupServiceCallDefinition : HasPagedCollectionServiceCallDefinition<IDcrRegistrationServiceAsync>,
		IPerformLiveCallDuringOfflineMode, ISupportsCustomSearching
	{
		private string _dataTemplate;
		private string _field;
		private string _classId;
		private HiXObjectReference _objectId;
		private string? _viewName;

		/// <inheritdoc/>
		internal GetViewFieldLookupServiceCallDefinition(HiXObjectReference objectId, string field, string classId, string dataTemplate = null,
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
			// The view identity always uses the application view folder plus "DcrRegistration" and
			// "App", and it takes its class id from _objectId.
			var viewIdentity = new ViewIdentity(ApplicationInfo.ApplicationViewFolder + "DcrRegistration", _objectId.ClassId, "App");
			// SearchText starts as null through default!, so it must be assigned first if a search
			// term is meant to be sent.
			return GetService(context).GetDcrRegistrationViewFieldLookupForDraftAsync(_objectId, viewIdentity, _field, SearchText, LookupType.Search, viewOptions);
		}
	}
}
