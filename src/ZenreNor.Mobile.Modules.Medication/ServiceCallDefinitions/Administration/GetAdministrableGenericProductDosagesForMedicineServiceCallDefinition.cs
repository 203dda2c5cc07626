/*
 * Fetches, as a collection, the generic-product dosages that can be administered for one medicine
 * within a time window. The constructor stores the medicine reference and the window bounds.
 * ExecuteCallAsync builds query options from the versioned dosage data template and the
 * AdministrationDosageOnTime view with WithData, then forwards them with the reference and both
 * bounds to GetAdministrableGenericProductDosagesForMedicineAsync.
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
	/// ServiceCallDefinition voor GetAdministrableGenericProductDosagesForMedicineAsync
	/// </summary>
	[RequiresHasOperation(typeof(IAdministrationServiceAsync), nameof(IAdministrationServiceAsync.GetAdministrableGenericProductDosagesForMedicineAsync))]
	[RequiresHasDataTemplate(DataTemplate)]
	public class GetAdministrableGenericProductDosagesForMedicineServiceCallDefinition : HasCollectionServiceCallDefinition<IAdministrationServiceAsync>
	{
		/// <summary>
		/// This is a const so it can serve as the RequiresHasDataTemplate argument. It is shared in
		/// value with the other two dosage definitions.
		/// </summary>
		private const string DataTemplate = "AdministrationDosageOnTimeDataTemplateV2";

		private readonly HiXObjectReference _medicineId;
		/// <summary>
		/// The start and end go to the service as given; their order is not checked here.
		/// </summary>
		private readonly DateTime _startDateTime;
		private readonly DateTime _endDateTime;

		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Object;

		protected override string ResultClassId => "MEDICAT_DOSISOPTIJD";

		public GetAdministrableGenericProductDosagesForMedicineServiceCallDefinition(HiXObjectReference medicineId, DateTime startDateTime, DateTime endDateTime)
		{
			_medicineId = medicineId;
			_startDateTime = startDateTime;
			_endDateTime = endDateTime;
		}

		protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
		{
			var query = CreateQueryOptions(context, DataTemplate, ApplicationInfo.ApplicationViewFolder + "AdministrationDosageOnTime", ServiceDataOptions.WithData);
			return await GetService(context).GetAdministrableGenericProductDosagesForMedicineAsync(_medicineId, _startDateTime, _endDateTime, query);
		}
	}
}
