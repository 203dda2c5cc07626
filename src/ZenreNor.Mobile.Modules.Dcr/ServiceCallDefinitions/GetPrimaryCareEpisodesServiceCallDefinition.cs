/*
 * Fetches primary care episodes through the primary care service as a collection call. It uses the
 * fixed "DcrRegistrationIdDataTemplate" template and a view made of the application view folder
 * plus "PrimaryCareEpisodeList". It takes no constructor input, so its request varies only with
 * the call context.
 */
using System;
using System.Threading.Tasks;

using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.DCR.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Dcr.ServiceCallDefinitions
{
	/// <summary>
	/// <see cref="ServiceCallDefinition{TResult}"/> that calls the <see cref="IDcrPrimaryCareServiceAsync.GetPrimaryCareEpisodesAsync"/> service method.
	/// </summary>
	[RequiresHasOperation(typeof(IDcrPrimaryCareServiceAsync), nameof(IDcrPrimaryCareServiceAsync.GetPrimaryCareEpisodesAsync))]
	[RequiresHasDataTemplate("DcrRegistrationIdDataTemplate")]
	public class GetPrimaryCareEpisodesServiceCallDefinition : HasCollectionServiceCallDefinition<IDcrPrimaryCareServiceAsync>
	{
		/// <inheritdoc/>
		protected override string ResultClassId { get; } = "DOSSIER_EPDDIAG";

		/// <inheritdoc/>
		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ViewModel;

		/// <inheritdoc />
		protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
		{
			var queryOptions = CreateQueryOptions(context, "DcrRegistrationIdDataTemplate", ApplicationInfo.ApplicationViewFolder + "PrimaryCareEpisodeList");

			// The arguments mirror the attention list call: DateTime.MinValue as the from-date and
			// a fixed true.
			return await GetService(context).GetPrimaryCareEpisodesAsync(DateTime.MinValue, true, queryOptions);
		}
	}
}
