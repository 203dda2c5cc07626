/*
 * Fetches, as a collection, the dosages that can be administered for one prescription between a
 * start and an end moment. The constructor stores the prescription reference and the two bounds.
 * ExecuteCallAsync builds query options from the versioned dosage data template and the
 * AdministrationDosageOnTime view with WithData, then passes the reference, both bounds and the
 * options to GetAdministrableDosagesForPrescriptionAsync.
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
	/// ServiceCallDefinition voor GetAdministrableDosagesForPrescriptionAsync
	/// </summary>
	[RequiresHasOperation(typeof(IAdministrationServiceAsync), nameof(IAdministrationServiceAsync.GetAdministrableDosagesForPrescriptionAsync))]
	[RequiresHasDataTemplate(DataTemplate)]
	public class GetAdministrableDosagesForPrescriptionServiceCallDefinition : HasCollectionServiceCallDefinition<IAdministrationServiceAsync>
	{
		/// <summary>
		/// This is a const because the RequiresHasDataTemplate attribute reads it. It has the same
		/// value as in the preparation and medicine dosage definitions.
		/// </summary>
		private const string DataTemplate = "AdministrationDosageOnTimeDataTemplateV2";

		private readonly HiXObjectReference _prescriptionId;
		/// <summary>
		/// The window is forwarded unchanged; an end earlier than the start is not caught here.
		/// </summary>
		private readonly DateTime _startDateTime;
		private readonly DateTime _endDateTime;

		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Object;

		protected override string ResultClassId => "MEDICAT_DOSISOPTIJD";

		public GetAdministrableDosagesForPrescriptionServiceCallDefinition(HiXObjectReference prescriptionId, DateTime startDateTime, DateTime endDateTime)
		{
			_prescriptionId = prescriptionId;
			_startDateTime = startDateTime;
			_endDateTime = endDateTime;
		}

		protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
		{
			var query = CreateQueryOptions(context, DataTemplate, ApplicationInfo.ApplicationViewFolder + "AdministrationDosageOnTime", ServiceDataOptions.WithData);
			return await GetService(context).GetAdministrableDosagesForPrescriptionAsync(_prescriptionId, _startDateTime, _endDateTime, query);
		}
	}
}
