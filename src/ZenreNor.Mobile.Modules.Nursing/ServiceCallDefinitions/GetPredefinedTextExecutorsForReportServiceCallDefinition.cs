/*
 * Retrieves the predefined text executors for a nursing report under one problem registration, as
 * a collection built with PredefinedTextTemplate. The call also passes the predefined text types
 * this client supports, read from the shared SupportedPredefinedTextTypeHolder instance.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.PredefinedText.Publics;
using ZenreNor.PlatformServices.Nursing.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nursing.ServiceCallDefinitions {
	[RequiresHasOperation( typeof( INursingServiceAsync ), "GetMyPredefinedTextExecutorsForNursingReportAsync" )]
	public class GetPredefinedTextExecutorsForReportServiceCallDefinition :
			HasCollectionServiceCallDefinition<INursingServiceAsync> {
		/// <summary>
		/// Scope of the query, set once in the constructor and sent first to the service.
		/// </summary>
		private readonly HiXObjectReference _problemRegistrationId;

		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.EpisodeContext;

		protected override string ResultClassId => "PDTEXT_EXECUTOR";

		public GetPredefinedTextExecutorsForReportServiceCallDefinition(HiXObjectReference problemRegistrationId) {
			_problemRegistrationId = problemRegistrationId;
		}

		protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context) {
			var options = CreateQueryOptions(context, "PredefinedTextTemplate", null, ServiceDataOptions.AllConstructable);
			// The five type values are read from the shared holder and passed by position: plain
			// text, simple input field, simple option list, collection input field with UI, then
			// nested predefined text. Reordering them would send each value in the wrong slot.
			var supportedPredefinedTextTypeHolder = SupportedPredefinedTextTypeHolder.Instance;

			return await GetService(context).GetMyPredefinedTextExecutorsForNursingReportAsync(_problemRegistrationId,
					supportedPredefinedTextTypeHolder.PlainText,
					supportedPredefinedTextTypeHolder.SimpleInputField,
					supportedPredefinedTextTypeHolder.SimpleOptionList,
					supportedPredefinedTextTypeHolder.CollectionInputFieldWithUI,
					supportedPredefinedTextTypeHolder.NestedPredefinedText, options);
		}
	}
}
