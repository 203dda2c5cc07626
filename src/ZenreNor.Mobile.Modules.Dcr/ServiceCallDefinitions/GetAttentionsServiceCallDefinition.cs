/*
 * Fetches the attention list through the primary care service as a collection call.
 * ExecuteCallAsync builds query options from the fixed "DcrRegistrationIdDataTemplate" template,
 * which is also named in the class attribute, and from a view made of the application view folder
 * plus "AttentionList".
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
	/// <see cref="ServiceCallDefinition{TResult}"/> that calls the <see cref="IDcrPrimaryCareServiceAsync.GetAttentionsAsync"/> service method.
	/// </summary>
	[RequiresHasOperation(typeof(IDcrPrimaryCareServiceAsync), nameof(IDcrPrimaryCareServiceAsync.GetAttentionsAsync))]
	[RequiresHasDataTemplate("DcrRegistrationIdDataTemplate")]
	public class GetAttentionsServiceCallDefinition : HasCollectionServiceCallDefinition<IDcrPrimaryCareServiceAsync>
	{
		/// <inheritdoc/>
		protected override string ResultClassId { get; } = "DOSSIER_EPDDIAG";

		/// <inheritdoc/>
		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ViewModel;

		/// <inheritdoc />
		protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
		{
			var queryOptions = CreateQueryOptions(context, "DcrRegistrationIdDataTemplate", ApplicationInfo.ApplicationViewFolder + "AttentionList");

			// DateTime.MinValue is the earliest date the type can hold, so as a from-date it sets
			// no practical lower limit. The true argument is fixed and is passed unchanged.
			return await GetService(context).GetAttentionsAsync(DateTime.MinValue, true, queryOptions);
		}
	}
}
