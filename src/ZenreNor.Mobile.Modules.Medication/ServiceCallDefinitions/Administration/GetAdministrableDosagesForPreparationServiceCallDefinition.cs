/*
 * Fetches, as a collection, the dosages that can be administered for one preparation within a time
 * window. The constructor stores the preparation reference and both bounds of the window.
 * ExecuteCallAsync builds query options from the versioned dosage data template and the
 * AdministrationDosageOnTime view with WithData, then forwards the reference, the bounds and the
 * options to GetAdministrableDosagesForPreparationAsync.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Administration
{
	/// <summary>
	/// ServiceCallDefinition voor GetAdministrableDosagesForPreparationAsync
	/// </summary>
	[RequiresHasOperation(typeof(IAdministrationServiceAsync), nameof(IAdministrationServiceAsync.GetAdministrableDosagesForPreparationAsync))]
	[RequiresHasDataTemplate(DataTemplate)]
	public class GetAdministrableDosagesForPreparationServiceCallDefinition : HasCollectionServiceCallDefinition<IAdministrationServiceAsync>
	{
		/// <summary>
		/// This is a const so the RequiresHasDataTemplate attribute can use it; the prescription
		/// and medicine dosage definitions name the same template.
		/// </summary>
		private const string DataTemplate = "AdministrationDosageOnTimeDataTemplateV2";

		private readonly HiXObjectReference _preparationId;
		/// <summary>
		/// Both bounds reach the service exactly as given; nothing here checks that start precedes
		/// end.
		/// </summary>
		private readonly DateTime _startDateTime;
		private readonly DateTime _endDateTime;

		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Object;

		protected override string ResultClassId => "MEDICAT_DOSISOPTIJD";

		public GetAdministrableDosagesForPreparationServiceCallDefinition(HiXObjectReference preparationId, DateTime startDateTime, DateTime endDateTime)
		{
			_preparationId = preparationId;
			_startDateTime = startDateTime;
			_endDateTime = endDateTime;
		}

		protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
		{
			var query = CreateQueryOptions(context, DataTemplate, ApplicationInfo.ApplicationViewFolder + "AdministrationDosageOnTime", ServiceDataOptions.WithData);
			return await GetService(context).GetAdministrableDosagesForPreparationAsync(_preparationId, _startDateTime, _endDateTime, query);
		}
	}
}
