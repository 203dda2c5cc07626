/*
 * Defines a simple service call that asks the nursing service for plain text produced from a
 * predefined text for a problem registration, together with a dictionary link. The three
 * references are fixed at construction and sent unchanged each time the call executes.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;

using ZenreNor.PlatformServices.Nursing.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;


namespace ZenreNor.Mobile.Modules.PredefinedText.ServiceCallDefinitions
{
	[RequiresHasOperation(typeof(INursingServiceAsync), nameof(INursingServiceAsync.ExecutePlainTextPredefinedTextForProblemRegistrationAsync))]
	internal class ExecutePredefinedTextForReportServiceCallDefinition : HasServiceCallDefinition<INursingServiceAsync, string>
	{
		private readonly HiXObjectReference _predefinedTextId;
		private readonly HiXObjectReference _dictionaryLinkId;
		private readonly HiXObjectReference _problemRegistrationId;

		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Simple;
		protected override string ResultClassId => string.Empty;

		public ExecutePredefinedTextForReportServiceCallDefinition(HiXObjectReference predefinedTextId, HiXObjectReference dictionaryLinkId,
			HiXObjectReference problemRegistrationId)
		{
			_predefinedTextId = predefinedTextId;
			_dictionaryLinkId = dictionaryLinkId;
			_problemRegistrationId = problemRegistrationId;
		}

		/// <summary>
		/// The service is resolved from the call context. Arguments keep the order predefined text,
		/// dictionary link, problem registration, and the returned string is handed straight back.
		/// </summary>
		protected override async Task<string> ExecuteCallAsync(ServiceCallContext context)
		{
			return await GetService(context).ExecutePlainTextPredefinedTextForProblemRegistrationAsync(_predefinedTextId, _dictionaryLinkId,
				_problemRegistrationId);
		}
	}
}
