/*
 * Fetches isolation indications from the registration service, driven by an active-only flag, a
 * from-date, a template and a view. The constructor fills these fields, and Inputs exposes all
 * four through ISupportsCache. ExecuteCallAsync builds query options from the template and view,
 * then passes the date and the flag to GetIsolationIndicationsAsync.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.DCR.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Dcr.ServiceCallDefinitions
{
	/// <summary>
	/// <see cref="ServiceCallDefinition{TResult}"/> that calls the <see cref="IDcrRegistrationServiceAsync.GetIsolationIndicationsAsync"/> service method.
	/// </summary>
	[RequiresHasOperation(typeof(IDcrRegistrationServiceAsync), nameof(IDcrRegistrationServiceAsync.GetIsolationIndicationsAsync))]
	public class IsolationIndicationsServiceCallDefinition : HasCollectionServiceCallDefinition<IDcrRegistrationServiceAsync>,
		ISupportsCache
	{
		private readonly DateTime _fromDate;
		private readonly bool _activeOnly;
		private readonly string? _dataTemplate;
		private readonly string? _view;

		/// <inheritdoc/>
		protected override string ResultClassId { get; } = "DOSSIER_EPDDIAG";

		/// <inheritdoc/>
		public IsolationIndicationsServiceCallDefinition(bool activeOnly, DateTime? fromDate = null, string? dataTemplate = null, string? view = null)
		{
			// A missing date becomes DateTime.MinValue, so new(true) and new(true, null) store the
			// same from-date.
			_fromDate = fromDate ?? DateTime.MinValue;
			_activeOnly = activeOnly;
			_dataTemplate = dataTemplate;
			_view = view;
		}

		/// <inheritdoc/>
		public IEnumerable<CacheInput> Inputs
		{
			get
			{
				// Each yielded input is one value that shapes the request, so two instances have
				// different cache inputs whenever any of the four values differ. A null template
				// or view is yielded as null.
				yield return CacheInput.For("activeOnly", _activeOnly);
				yield return CacheInput.For("fromDate", _fromDate);
				yield return CacheInput.For("dataTemplate", _dataTemplate);
				yield return CacheInput.For("view", _view);
			}
		}

		/// <inheritdoc/>
		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ViewModel;

		/// <inheritdoc/>
		protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
		{
			var queryOptions = CreateQueryOptions(context, _dataTemplate, _view);
			return GetService(context).GetIsolationIndicationsAsync(_fromDate, _activeOnly, queryOptions);
		}
	}
}
