/*
 * Loads a patient's medication prescriptions as a paged collection, filtered by the active,
 * planned, stopped and finished flags of the injected selection settings. The attributes declare
 * the service operation and data template this call relies on. ExecuteCallAsync builds query
 * options on the PatientMedication view, adds four sort keys, limits the request to prescription
 * types "P" and "K" and then calls the service. Because Level is AllowCache, results may come from
 * cache.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Medication.Publics.Models;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Prescription
{
	[RequiresHasOperation(typeof(IMedicationServiceAsync), "GetMedicationPrescriptionsAsync")]
	[RequiresHasDataTemplate("MedicationPrescriptionDataTemplate")]
	internal class PrescriptionsServiceCallDefinition : HasPagedCollectionServiceCallDefinition<IMedicationServiceAsync>
	{
		private readonly IMedicationSelectionSettings _selectionSettings;

		public const String PrescriptionTypeClassId = "MEDICAT_VOORSCHRTP";

		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.AllowCache;

		protected override String ResultClassId { get; } = "MEDICAT_RECDEEL";

		public PrescriptionsServiceCallDefinition(IMedicationSelectionSettings selectionSettings)
		{
			_selectionSettings = selectionSettings;
		}

		/// <summary>
		/// Returns a collection of the given class with one object reference per id, kept in
		/// argument order; when no ids are given, the collection is empty.
		/// </summary>
		private static HiXCollectionReference CreateCollectionReference(String classId, params String[] ids)
		{
			var collection = new HiXCollectionReference(classId);

			foreach (var id in ids)
			{
				collection.Add(new HiXObjectReference(classId, id));
			}

			return collection;
		}

		protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
		{
			var queryOptions = this.CreateQueryOptions(context, "MedicationPrescriptionDataTemplate", ApplicationInfo.ApplicationViewFolder + "PatientMedication");
			// The grouping string is the primary key; virtual status, start date and identifier
			// follow in descending order, so later entries within a group come first.
			queryOptions.SortOptions.Add(new SortOption("KuurDeel.GroepeerString"));
			queryOptions.SortOptions.Add(new SortOption("StatusVirtueel", SortDirection.Descending));
			queryOptions.SortOptions.Add(new SortOption("Schema.StartDatum", SortDirection.Descending));
			queryOptions.SortOptions.Add(new SortOption("Identifier", SortDirection.Descending));

			// The request covers only prescription types "P" and "K", both under the
			// MEDICAT_VOORSCHRTP class.
			var toFetch = CreateCollectionReference(PrescriptionTypeClassId, "P", "K");

			this.GetService(context);
			// The include flags are passed by position as active, planned, stopped and finished,
			// followed by the type filter, a null argument and the query options.
			return await this.GetService(context).GetMedicationPrescriptionsAsync(_selectionSettings.IncludeActiveMedication, _selectionSettings.IncludePlannedMedication, _selectionSettings.IncludeStoppedMedication, _selectionSettings.IncludeFinishedMedication, toFetch, null, queryOptions);
		}
	}
}
