/*
 * Defines a flow-level call that asks the medication service for prescriptions filtered by four
 * inclusion flags and a fixed list of prescription types. ExecuteCallAsync builds plain query
 * options with an empty template and view, and wraps the type ids in a collection reference. It
 * then returns the MEDICAT_RECDEEL collection from GetMedicationPrescriptionsAsync.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Medication.Publics.Models;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Prescription
{
    public class PrescriptionsCountServiceCallDefinition : HasCollectionServiceCallDefinition<IMedicationServiceAsync>
    {
        public const string PrescriptionTypeClassId = "MEDICAT_VOORSCHRTP";

        /// <summary>
        /// Only the reference is stored; the four flags are read from it each time ExecuteCallAsync
        /// runs.
        /// </summary>
        private readonly IMedicationSelectionSettings _selectionSettings;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Flow;

        protected override string ResultClassId { get; } = "MEDICAT_RECDEEL";


        public PrescriptionsCountServiceCallDefinition(IMedicationSelectionSettings selectionSettings)
        {
            _selectionSettings = selectionSettings;
        }

        /// <summary>
        /// Wraps each id as an object reference of the same class inside one collection of that
        /// class. For example, the type class with "P" and "K" gives two items in that order. No
        /// ids give an empty collection, and an explicit null array throws in the foreach.
        /// </summary>
        private static HiXCollectionReference CreateCollectionReference(string classId, params string[] ids)
        {                 
            var collectionReference = new HiXCollectionReference(classId);
            foreach (var id in ids)
            {
                collectionReference.Add(new HiXObjectReference(classId, id));
            }

            return collectionReference;
        }

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            var queryOptions = CreateQueryOptions(context, string.Empty, string.Empty, ServiceDataOptions.None);
            var typeReferenceList = CreateCollectionReference(PrescriptionTypeClassId, "P", "K");

            return await GetService(context).GetMedicationPrescriptionsAsync(
                _selectionSettings.IncludeActiveMedication,
                _selectionSettings.IncludePlannedMedication,
                _selectionSettings.IncludeStoppedMedication,
                _selectionSettings.IncludeFinishedMedication,
                typeReferenceList,
                null,
                queryOptions);
        }
    }
}
