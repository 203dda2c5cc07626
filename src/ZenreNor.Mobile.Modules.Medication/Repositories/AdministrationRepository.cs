/*
 * Exposes medication administration operations as service callers. Each public method wraps its
 * arguments in one service call definition, or in several versioned definitions, and hands that to
 * the inherited Factory, returning the IServiceCaller it builds. Where the backend contract has
 * several versions, the definitions pass through Versioner.For, keyed on the administration
 * service contract, with the unsuffixed or wider definition listed first. ExchangeObject pairs
 * with single-object callers and ExchangeCollection with collection callers. Apart from the cached
 * singleton, no method keeps state, so the calls can be made in any order.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Medication.Models;
using ZenreNor.Mobile.Modules.Medication.Publics.Repositories;
using ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Administration;
using ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Administration.Legacy;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.Repositories
{
    /// <summary>
    /// Repository supplies Factory, Versioner and GetVersionChecker, which every method here relies
    /// on; the class adds no fields of its own besides the singleton cache.
    /// </summary>
    public class AdministrationRepository : Repository, IAdministrationRepository
    {
        #region Static properties

        /// <summary>
        /// Holds the singleton once it has been resolved; it stays null until Instance is first
        /// read.
        /// </summary>
        private static AdministrationRepository _instance;
        /// <summary>
        /// The repository is looked up through the service locator and cast to this concrete class,
        /// so the cast throws if the registered IAdministrationRepository is a different
        /// implementation. If the lookup returns null, nothing is cached and the next read repeats
        /// the lookup.
        /// </summary>
        public static AdministrationRepository Instance => _instance ?? (_instance = (AdministrationRepository) ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IAdministrationRepository>());

        #endregion
        
        #region Public methods

        /// <summary>
        /// Returns a caller for a collection of motivations, so the definition goes through
        /// CreateCollectionServiceCaller rather than the object variant.
        /// </summary>
        public IServiceCaller<IEnumerable<AdministrationMotivation>> GetAdministrationMotivationsForLocation(HiXObjectReference locationId)
        {
            // The location reference is passed to the definition unchanged; there is only one
            // definition, so no versioning is involved.
            return Factory.CreateCollectionServiceCaller<AdministrationMotivation>(new GetAdministrationMotivationsForLocationServiceCallDefinition(locationId));
        }
            
        /// <summary>
        /// All three candidate definitions receive the same period, so whichever version
        /// Versioner.For settles on asks for the same window.
        /// </summary>
        public IServiceCaller<AdministrationPatientHolder> GetAdministrationPatientHolder(DateTime startDateTime, DateTime stopDateTime)
        {
            // Three candidates are listed, in the order unsuffixed, V2, V1. ExchangeObject matches
            // the single AdministrationPatientHolder that CreateObjectServiceCaller expects.
            return Factory.CreateObjectServiceCaller<AdministrationPatientHolder>(Versioner.For<PlatformServices.Medication.Contracts.IAdministrationServiceAsync, ExchangeObject>(
                new GetAdministrationPatientHolderServiceCallDefinition(startDateTime, stopDateTime),
                new GetAdministrationPatientHolderServiceCallDefinitionV2(startDateTime, stopDateTime),
                new GetAdministrationPatientHolderServiceCallDefinitionV1(startDateTime, stopDateTime)));
        }
        
        /// <summary>
        /// Every argument is forwarded unchanged to one definition. The prescription and mutation
        /// values travel with the request alongside the administration id and period.
        /// </summary>
        public IServiceCaller<Administration> GetAdministration(HiXObjectReference administrationId, DateTime startDateTime, DateTime stopDateTime, HiXObjectReference currentPrescriptionId, DateTime prescriptionMutationDateTime, HiXCollectionReference groupPrescriptionIds, DateTime administrationMutationDateTime)
        {
            return Factory.CreateObjectServiceCaller<Administration>(new GetAdministrationServiceCallDefinition(administrationId, startDateTime, stopDateTime, currentPrescriptionId, prescriptionMutationDateTime, groupPrescriptionIds, administrationMutationDateTime));
        }
        
        /// <summary>
        /// Haalt een administratie op zonder beïnvloeding van refresher constraints.
        /// </summary>
        /// <param name="administrationId">Administration identifier.</param>
        public IServiceCaller<Administration> GetReadOnlyAdministration(HiXObjectReference administrationId)
        {
            // The string "Administration" and false are fixed here, so callers of this method
            // cannot vary them; only the id comes from outside.
            return Factory.CreateObjectServiceCaller<Administration>(new GetAdministrationByIdServiceCallDefinition(administrationId, "Administration", false));
        }
        
        /// <summary>
        /// Takes the same parameters as GetAdministration, except that a dosage-on-time id replaces
        /// the administration id. All of them are forwarded unchanged.
        /// </summary>
        public IServiceCaller<Administration> GetAdministrationForDosageOnTime(HiXObjectReference dosageOnTimeId, DateTime startDateTime, DateTime stopDateTime, HiXObjectReference currentPrescriptionId, DateTime prescriptionMutationDateTime, HiXCollectionReference groupPrescriptionIds, DateTime administrationMutationDateTime)
        {
            return Factory.CreateObjectServiceCaller<Administration>(new GetAdministrationForDosageOnTimeServiceCallDefinition(dosageOnTimeId, startDateTime, stopDateTime, currentPrescriptionId, prescriptionMutationDateTime, groupPrescriptionIds, administrationMutationDateTime));
        }
        
        /// <summary>
        /// Haalt een administratie op zonder beïnvloedingen van refresher constraints based on dosageontimeid and period.
        /// </summary>
        /// <param name="dosageOnTimeId">De ID van de dosering/administratie die je wil ophalen.</param>
        /// <param name="startDateTime">Start van de periode waarin je de dosering/administratie wil ophalen.</param>
        /// <param name="stopDateTime">De einddatum van de dosering/administratie aangeleverd in de startDateTime.</param>
        public IServiceCaller<Administration> GetAdministrationForDosageOnTimeWithoutRefreshConstraints(HiXObjectReference dosageOnTimeId, DateTime startDateTime, DateTime stopDateTime)
        {
            // Unlike GetAdministrationForDosageOnTime, only the id and the period are sent; no
            // prescription or mutation values are passed.
            return Factory.CreateObjectServiceCaller<Administration>(new GetAdministrationForDosageOnTimeWithoutRefreshConstraintsServiceCallDefinition(dosageOnTimeId, startDateTime, stopDateTime));
        }
        
        /// <summary>
        /// Returns the administration as a single object after the note request. The note string is
        /// passed as given, with no trimming or null check here.
        /// </summary>
        public IServiceCaller<Administration> AddAdministrationNote(HiXObjectReference administrationId, string note)
        {
            return Factory.CreateObjectServiceCaller<Administration>(new AddAdministrationNoteServiceCallDefinition(administrationId, note));
        }
        
        /// <summary>
        /// The original* values and the new values are passed side by side, in the same order, to
        /// one definition. Any of them may be null, and null is forwarded as-is.
        /// </summary>
        public IServiceCaller<Administration> UpdateInfusionAdministration(HiXObjectReference administrationId, double? originalRate, double? originalDosage, double? originalTotalDosage, double? originalVolume, double? rate, double? dosage, double? totalDosage, double? volume)
        {
            return Factory.CreateObjectServiceCaller<Administration>(new UpdateInfusionAdministrationServiceCallDefinition(administrationId, originalRate, originalDosage, originalTotalDosage, originalVolume, rate, dosage, totalDosage, volume));
        }
        
        public IServiceCaller<Administration> UpdateInfusionAdministrationAsAdministered(HiXObjectReference administrationId, DateTime administrationDateTime, double? rate, double? dosage, double? totalDosage, double? volume, string batchNumber, HiXObjectReference scanTypeId, string barcodeParseResultDescription)
        {
            // This older definition takes every argument except barcodeParseResultDescription. If
            // it is the one chosen, the description is not sent.
            var serviceCallDefinitionV1 = new UpdateInfusionAdministrationAsAdministeredServiceCallDefinition(administrationId, administrationDateTime, rate, dosage, totalDosage, volume, batchNumber, scanTypeId);

            // This newer definition carries the same values plus barcodeParseResultDescription.
            var serviceCallDefinitionV2 = new UpdateInfusionAdministrationAsAdministeredWithBarcodeParseResultDescriptionServiceCallDefinition(administrationId, administrationDateTime, rate, dosage, totalDosage, volume, batchNumber, scanTypeId, barcodeParseResultDescription);

            // The wider definition is listed before the older one, matching the order used by the
            // other versioned calls in this class.
            return Factory.CreateObjectServiceCaller<Administration>(Versioner.For<PlatformServices.Medication.Contracts.IAdministrationServiceAsync, ExchangeObject>(serviceCallDefinitionV2, serviceCallDefinitionV1));
        }
        
        /// <summary>
        /// Follows the same two-definition pattern as UpdateInfusionAdministrationAsAdministered,
        /// but sends a single nullable amount instead of the infusion rate, dosage, total dosage
        /// and volume.
        /// </summary>
        public IServiceCaller<Administration> UpdateAdministrationAsAdministered(HiXObjectReference administrationId, DateTime administrationDateTime, double? amount, string batchNumber, HiXObjectReference scanTypeId, string barcodeParseResultDescription)
        {
            var serviceCallDefinitionV1 = new UpdateAdministrationAsAdministeredServiceCallDefinition(administrationId, administrationDateTime, amount, batchNumber, scanTypeId);

            var serviceCallDefinitionV2 = new UpdateAdministrationAsAdministeredWithBarcodeParseResultDescriptionServiceCallDefinition(administrationId, administrationDateTime, amount, batchNumber, scanTypeId, barcodeParseResultDescription);

            // The definition with barcodeParseResultDescription comes first. The older one omits
            // that value.
            return Factory.CreateObjectServiceCaller<Administration>(Versioner.For<PlatformServices.Medication.Contracts.IAdministrationServiceAsync, ExchangeObject>(serviceCallDefinitionV2, serviceCallDefinitionV1));
        }
        
        /// <summary>
        /// Sends only the id and the time; no amount, batch or scan data is involved in the
        /// not-administered update.
        /// </summary>
        public IServiceCaller<Administration> UpdateAdministrationAsNotAdministered(HiXObjectReference administrationId, DateTime administrationDateTime)
        {
            return Factory.CreateObjectServiceCaller<Administration>(new UpdateAdministrationAsNotAdministeredServiceCallDefinition(administrationId, administrationDateTime));
        }
        
        /// <summary>
        /// The new time and the note are forwarded together in one definition, and the moved
        /// administration comes back as a single object.
        /// </summary>
        public IServiceCaller<Administration> MoveAdministration(HiXObjectReference administrationId, DateTime newDateTime, string note)
        {
            return Factory.CreateObjectServiceCaller<Administration>(new MoveAdministrationServiceCallDefinition(administrationId, newDateTime, note));
        }
        
        /// <summary>
        /// CreateServiceCaller is used without a type argument, so the bool result type comes from
        /// the definition rather than from an object or collection wrapper.
        /// </summary>
        public IServiceCaller<bool> UndoAdministration(HiXObjectReference administrationId)
        {
            return Factory.CreateServiceCaller(new UndoAdministrationServiceCallDefinition(administrationId));
        }
        
        /// <summary>
        /// Because types is a params array, calling with no type arguments passes an empty array.
        /// An explicit null is forwarded as null.
        /// </summary>
        public IServiceCaller<IEnumerable<BarcodeParseResult>> ParseBarcodeForAdministration(HiXObjectReference administrationId, string barcode, params string[] types)
        {
            return Factory.CreateCollectionServiceCaller<BarcodeParseResult>(new ParseBarcodeForAdministrationServiceCallDefinition(administrationId, barcode, types));
        }

        /// <summary>
        /// Asks the version checker for the administration contract whether an operation named
        /// "ParseBarcodeAsync" exists. The lookup is by this literal name.
        /// </summary>
        public async Task<bool> ParseBarcodeExistsAsync()
        {
            // The awaited result is cast explicitly to bool, so a null result would throw here
            // rather than read as false.
            return (bool)await GetVersionChecker<PlatformServices.Medication.Contracts.IAdministrationServiceAsync>().ServiceOperationsExistsAsync("ParseBarcodeAsync");
        }
        
        /// <summary>
        /// Same as ParseBarcodeForAdministration, but without an administration id, so the barcode
        /// is parsed on its own.
        /// </summary>
        public IServiceCaller<IEnumerable<BarcodeParseResult>> ParseBarcode(string barcode, params string[] types)
        {
            return Factory.CreateCollectionServiceCaller<BarcodeParseResult>(new ParseBarcodeServiceCallDefinition(barcode, types));
        }

        /// <summary>
        /// This and the four methods below share one shape: an unsuffixed definition and a V1
        /// definition, built from the same id and period, are handed to Versioner.For with
        /// ExchangeCollection because DosageOnTimeModel comes back as a list.
        /// </summary>
        public IServiceCaller<IEnumerable<DosageOnTimeModel>> GetAdministrableTradeProductDosagesForMedicine(HiXObjectReference medicineId, DateTime startDateTime, DateTime endDateTime)
        {
            var definition1 = new GetAdministrableTradeProductDosagesForMedicineServiceCallDefinition(medicineId, startDateTime, endDateTime);
            var definition2 = new GetAdministrableTradeProductDosagesForMedicineServiceCallDefinitionV1(medicineId, startDateTime, endDateTime);

            // definition1, the unsuffixed one, is listed before definition2, the V1 one.
            return Factory.CreateCollectionServiceCaller<DosageOnTimeModel>(Versioner.For<PlatformServices.Medication.Contracts.IAdministrationServiceAsync, ExchangeCollection>(definition1, definition2));
        }
        
        /// <summary>
        /// Identical to the trade-product variant, with prescription-product definitions in place
        /// of trade-product ones.
        /// </summary>
        public IServiceCaller<IEnumerable<DosageOnTimeModel>> GetAdministrablePrescriptionProductDosagesForMedicine(HiXObjectReference medicineId, DateTime startDateTime, DateTime endDateTime)
        {
            var definition1 = new GetAdministrablePrescriptionProductDosagesForMedicineServiceCallDefinition(medicineId, startDateTime, endDateTime);
            var definition2 = new GetAdministrablePrescriptionProductDosagesForMedicineServiceCallDefinitionV1(medicineId, startDateTime, endDateTime);

            return Factory.CreateCollectionServiceCaller<DosageOnTimeModel>(Versioner.For<PlatformServices.Medication.Contracts.IAdministrationServiceAsync, ExchangeCollection>(definition1, definition2));
        }
        
        /// <summary>
        /// Identical again, using the generic-product definitions.
        /// </summary>
        public IServiceCaller<IEnumerable<DosageOnTimeModel>> GetAdministrableGenericProductDosagesForMedicine(HiXObjectReference medicineId, DateTime startDateTime, DateTime endDateTime)
        {
            var definition1 = new GetAdministrableGenericProductDosagesForMedicineServiceCallDefinition(medicineId, startDateTime, endDateTime);
            var definition2 = new GetAdministrableGenericProductDosagesForMedicineServiceCallDefinitionV1(medicineId, startDateTime, endDateTime);

            return Factory.CreateCollectionServiceCaller<DosageOnTimeModel>(Versioner.For<PlatformServices.Medication.Contracts.IAdministrationServiceAsync, ExchangeCollection>(definition1, definition2));
        }
        
        /// <summary>
        /// Keyed on a prescription reference instead of a medicine reference. The period and
        /// version order are unchanged.
        /// </summary>
        public IServiceCaller<IEnumerable<DosageOnTimeModel>> GetAdministrableDosagesForPrescription(HiXObjectReference prescriptionId, DateTime startDateTime, DateTime endDateTime)
        {
            var definition1 = new GetAdministrableDosagesForPrescriptionServiceCallDefinition(prescriptionId, startDateTime, endDateTime);
            var definition2 = new GetAdministrableDosagesForPrescriptionServiceCallDefinitionV1(prescriptionId, startDateTime, endDateTime);

            return Factory.CreateCollectionServiceCaller<DosageOnTimeModel>(Versioner.For<PlatformServices.Medication.Contracts.IAdministrationServiceAsync, ExchangeCollection>(definition1, definition2));
        }
        
        /// <summary>
        /// Keyed on a preparation reference, with the same two-definition versioning.
        /// </summary>
        public IServiceCaller<IEnumerable<DosageOnTimeModel>> GetAdministrableDosagesForPreparation(HiXObjectReference preparationId, DateTime startDateTime, DateTime endDateTime)
        {
            var definition1 = new GetAdministrableDosagesForPreparationServiceCallDefinition(preparationId, startDateTime, endDateTime);
            var definition2 = new GetAdministrableDosagesForPreparationServiceCallDefinitionV1(preparationId, startDateTime, endDateTime);

            return Factory.CreateCollectionServiceCaller<DosageOnTimeModel>(Versioner.For<PlatformServices.Medication.Contracts.IAdministrationServiceAsync, ExchangeCollection>(definition1, definition2));
        }

        public IServiceCaller<Administration> ApproveAdministration(HiXObjectReference administrationId)
        {
            // Returns the approved administration as an object, whereas IsAdministrationApproved
            // only returns a bool.
            return Factory.CreateObjectServiceCaller<Administration>(new ApproveAdministrationServiceCallDefinition(administrationId));
        }
        
        public IServiceCaller<bool> IsAdministrationApproved(HiXObjectReference administrationId)
        {
            return Factory.CreateServiceCaller(new IsAdministrationApprovedServiceCallDefinition(administrationId));
        }
        
        /// <summary>
        /// Sends only the id, unlike GetAdministration, which also carries the period and the
        /// prescription and mutation values.
        /// </summary>
        public IServiceCaller<Administration> GetAdministrationWithoutRefreshConstraints(HiXObjectReference administrationId)
        {
            return Factory.CreateObjectServiceCaller<Administration>(new GetAdministrationWithoutRefreshConstraintsServiceCallDefinition(administrationId));
        }
        
        /// <summary>
        /// The dosage is a non-nullable double here, unlike the nullable values in the Update
        /// methods, so callers must always supply a number.
        /// </summary>
        public IServiceCaller<Administration> PostAdministrationFields(HiXObjectReference administrationId, double dosage)
        {
            return Factory.CreateObjectServiceCaller<Administration>(new PostAdministrationFieldsServiceCallDefinition(administrationId, dosage));
        }
        
        /// <summary>
        /// All four infusion values are required doubles and are passed in the order rate, dosage,
        /// totalDosage, volume.
        /// </summary>
        public IServiceCaller<Administration> PostInfusionAdministrationFields(HiXObjectReference administrationId, double rate, double dosage, double totalDosage, double volume)
        {
            return Factory.CreateObjectServiceCaller<Administration>(new PostInfusionAdministrationFieldsServiceCallDefinition(administrationId, rate, dosage, totalDosage, volume));
        }
        
        public IServiceCaller<AdministrationItem> GetAdministrationItem(HiXObjectReference administrationId, DateTime startDateTime, DateTime stopDateTime)
        {
            // Naming is crossed over here: the V1-suffixed definition goes in
            // serviceCallDefinitionV1, and the unsuffixed one goes in serviceCallDefinitionV2.
            var serviceCallDefinitionV1 = new GetAdministrationItemServiceCallDefinitionV1(administrationId, startDateTime, stopDateTime);
            var serviceCallDefinitionV2 = new GetAdministrationItemServiceCallDefinition(administrationId, startDateTime, stopDateTime);
            
            // The unsuffixed definition, held in serviceCallDefinitionV2, is listed first,
            // consistent with the other versioned calls.
            return Factory.CreateObjectServiceCaller<AdministrationItem>(Versioner.For<PlatformServices.Medication.Contracts.IAdministrationServiceAsync, ExchangeObject>(serviceCallDefinitionV2, serviceCallDefinitionV1));
        }
        
        /// <summary>
        /// Takes GetAdministration's parameters minus any id, and answers with a bool through
        /// CreateServiceCaller instead of returning an administration.
        /// </summary>
        public IServiceCaller<bool> IsAdministrationRegistrationRefreshNeeded(DateTime startDateTime, DateTime stopDateTime, HiXObjectReference currentPrescriptionId, DateTime prescriptionMutationDateTime, HiXCollectionReference groupPrescriptionIds, DateTime administrationMutationDateTime)
        {
            return Factory.CreateServiceCaller(new IsAdministrationRegistrationRefreshNeededServiceCallDefinition(startDateTime, stopDateTime, currentPrescriptionId, prescriptionMutationDateTime, groupPrescriptionIds, administrationMutationDateTime));
        }
        
        #endregion
    }
}
