/*
 * Fetches the standard stop motivations that match a text from the medication configuration
 * service as a non-paged collection, with the level set to ForceReload so cache is bypassed. The
 * constructor stores the text, and ExecuteCallAsync builds query options with the stop motivation
 * data template and view before passing both to the service.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.Mobile.Core;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Prescription
{
	[RequiresHasDataTemplate("StandardStopMotivationDataTemplate")]
	[RequiresHasOperation(typeof(IMedicationConfigurationServiceAsync), "GetStandardStopMotivationsAsync")]
	internal class StandardStopMotivationsServiceCallDefinition : HasCollectionServiceCallDefinition<IMedicationConfigurationServiceAsync>
	{
		private readonly string _text;

		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ForceReload;

		protected override string ResultClassId { get; } = "MEDICAT_STMOTIV";

		public StandardStopMotivationsServiceCallDefinition(string text)
		{
			_text = text;
		}

		protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
		{
			// Unlike the paged definitions, no sort options are added, so the order of results is
			// left to the service.
			var queryOptions = CreateQueryOptions(context, "StandardStopMotivationDataTemplate", ApplicationInfo.ApplicationViewFolder + "MedicationStandardStopMotivation", ServiceDataOptions.None);

			// The stored text is forwarded as is, and how it is matched is up to the service.
			return await GetService(context).GetStandardStopMotivationsAsync(_text, queryOptions);
		}
	}
}
