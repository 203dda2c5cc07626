/*
 * Loads a patient's medication prescriptions as a paged collection, filtered by the status flags
 * of the injected selection settings. Before anything else, it checks at call time that the
 * service operation and data template exist, and returns null when they do not, so callers must
 * handle a null result. Otherwise it builds query options on the PatientMedication view with four
 * sort keys, limits the request to prescription types "P" and "K", and calls the medication
 * service.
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
	internal class PrescriptionsPagedServiceCallDefinition : HasPagedCollectionServiceCallDefinition<IMedicationServiceAsync>
	{
		private readonly IMedicationSelectionSettings _selectionSettings;

		public const String PrescriptionTypeClassId = "MEDICAT_VOORSCHRTP";

		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.AllowCache;

		protected override String ResultClassId { get; } = "MEDICAT_RECDEEL";

		public PrescriptionsPagedServiceCallDefinition(IMedicationSelectionSettings selectionSettings)
		{
			_selectionSettings = selectionSettings;
		}

		/// <summary>
		/// Builds a collection of the given class with one object reference per id, in argument
		/// order; with no ids the collection is empty.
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
			// This check runs when the call executes rather than being declared through
			// attributes, and it is awaited on every execution.
			var allowCall = await VersionChecker.ServiceOperationsAndDataTemplatesExistsAsync(new[] { "GetMedicationPrescriptionsAsync" }, new[] { "MedicationPrescriptionDataTemplate" });
			if (!allowCall)
			{
				return null;
			}
			var queryOptions = this.CreateQueryOptions(context, "MedicationPrescriptionDataTemplate", ApplicationInfo.ApplicationViewFolder + "PatientMedication");
			// Sort keys apply in the order they are added: grouping string first, then virtual
			// status, start date and identifier, the last three descending, so the newest start
			// dates come first within each group.
			queryOptions.SortOptions.Add(new SortOption("KuurDeel.GroepeerString"));
			queryOptions.SortOptions.Add(new SortOption("StatusVirtueel", SortDirection.Descending));
			queryOptions.SortOptions.Add(new SortOption("Schema.StartDatum", SortDirection.Descending));
			queryOptions.SortOptions.Add(new SortOption("Identifier", SortDirection.Descending));

			// Only prescription types "P" and "K" of the prescription type class are requested.
			var toFetch = CreateCollectionReference(PrescriptionTypeClassId, "P", "K");

			this.GetService(context);
			// The four include flags map by position to active, planned, stopped and finished
			// medication, and the argument after toFetch is passed as null.
			return await this.GetService(context).GetMedicationPrescriptionsAsync(_selectionSettings.IncludeActiveMedication, _selectionSettings.IncludePlannedMedication, _selectionSettings.IncludeStoppedMedication, _selectionSettings.IncludeFinishedMedication, toFetch, null, queryOptions);
		}
	}
}
