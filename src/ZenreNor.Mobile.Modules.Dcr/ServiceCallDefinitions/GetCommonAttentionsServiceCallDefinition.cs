/*
 * Fetches common attentions from the registration service with the same template, view and
 * arguments as the attention list call. It also makes sure a collection comes back. The class
 * implements ISupportsCache, and its Inputs returns null, so it supplies no input values of its
 * own.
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
	/// <see cref="ServiceCallDefinition{TResult}"/> that calls the <see cref="IDcrRegistrationServiceAsync.GetCommonAttentionsAsync"/> service method.
	/// </summary>
	[RequiresHasOperation(typeof(IDcrRegistrationServiceAsync), nameof(IDcrRegistrationServiceAsync.GetCommonAttentionsAsync))]
	[RequiresHasDataTemplate("DcrRegistrationIdDataTemplate")]
	public class GetCommonAttentionsServiceCallDefinition : HasCollectionServiceCallDefinition<IDcrRegistrationServiceAsync>,
		ISupportsCache
	{
		/// <inheritdoc/>
		protected override string ResultClassId { get; } = "DOSSIER_EPDDIAG";

		/// <inheritdoc />
		public IEnumerable<CacheInput>? Inputs => null;

		/// <inheritdoc/>
		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ViewModel;

		/// <inheritdoc />
		protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
		{
			// This template string has to match the RequiresHasDataTemplate attribute on the
			// class, so a change to one must be made in the other.
			var queryOptions = CreateQueryOptions(context, "DcrRegistrationIdDataTemplate", ApplicationInfo.ApplicationViewFolder + "AttentionList");

			var exchangeCollection = await GetService(context).GetCommonAttentionsAsync(DateTime.MinValue, true, queryOptions);
			// A null reply is replaced by a new collection built with the same class id as
			// ResultClassId. Both branches return a non-null collection, so callers never get null
			// from this definition.
			if (exchangeCollection is null)
			{
				return new ExchangeCollection("DOSSIER_EPDDIAG");
			}

			return exchangeCollection;
		}
	}
}
