/*
 * Declares an asynchronous service contract for medication administrations. Its operations fetch
 * administration records for a time window, register them as administered or not administered, and
 * adjust dosage and infusion values. They also move, annotate, approve or undo an administration,
 * parse barcodes, and list administrable dosages. Each operation returns a Task wrapping an
 * ExchangeObject, an ExchangeCollection or a bool, and every operation carries HiXPatientRequired.
 * Parameters and return values that refer to domain objects are tagged with HiXClassId strings,
 * which bind each reference and each result to a named class identifier.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Medication.Contracts {
    /// <summary>
    /// The Name argument fixes the published contract name as IAdministrationService, so the wire
    /// name has no Async suffix. Each OperationContract also names its operation without the
    /// suffix. Renaming a C# method therefore leaves the published operation unchanged, while
    /// editing a Name string changes it.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract",
        Name = "IAdministrationService")]
    public interface IAdministrationServiceAsync {
        /// <summary>
        /// Takes only a start time, a stop time and view options, with no administration reference.
        /// The result carries its own class id rather than the administration class id that most
        /// other operations return.
        /// </summary>
        [OperationContract(Name = "GetAdministrationPatientHolder")]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_SORTEDPAT")]
        Task<ExchangeObject> GetAdministrationPatientHolderAsync(DateTime startDateTime,
            DateTime stopDateTime,
            ServiceViewOptions options);

        /// <summary>
        /// Besides the administration reference and the time window, this takes the current
        /// prescription, that prescription's mutation time, a collection of group prescription
        /// references and an administration mutation time.
        /// IsAdministrationRegistrationRefreshNeededAsync takes these same extra arguments.
        /// </summary>
        [OperationContract(Name = "GetAdministration")]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_DEELLST")]
        Task<ExchangeObject> GetAdministrationAsync(
            [HiXClassId("MEDICAT_DEELLST")] HiXObjectReference administrationId,
            DateTime startDateTime,
            DateTime stopDateTime,
            [HiXClassId("MEDICAT_RECDEEL")] HiXObjectReference currentPrescriptionId,
            DateTime prescriptionMutationDateTime,
            [HiXClassId("MEDICAT_RECDEEL")] HiXCollectionReference groupPrescriptionIds,
            DateTime administrationMutationDateTime,
            ServiceViewOptions options);

        /// <summary>
        /// Counterpart of GetAdministrationAsync that drops the window and all mutation and
        /// prescription arguments. It takes ServiceQueryOptions, whereas the plain lookup by id
        /// below takes ServiceViewOptions, so the options object is not interchangeable between the
        /// two.
        /// </summary>
        [OperationContract(Name = "GetAdministrationWithoutRefreshConstraints")]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_DEELLST")]
        Task<ExchangeObject> GetAdministrationWithoutRefreshConstraintsAsync(
            [HiXClassId("MEDICAT_DEELLST")] HiXObjectReference administrationId,
            ServiceQueryOptions options);

        /// <summary>
        /// Lookup by administration reference alone, returning the same class id as
        /// GetAdministrationAsync.
        /// </summary>
        [OperationContract(Name = "GetAdministrationById")]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_DEELLST")]
        Task<ExchangeObject> GetAdministrationByIdAsync(
            [HiXClassId("MEDICAT_DEELLST")] HiXObjectReference administrationId,
            ServiceViewOptions options);

        /// <summary>
        /// Same argument list as GetAdministrationAsync, except that the first reference points to
        /// a dosage-on-time object with its own class id instead of an administration. The returned
        /// object still carries the administration class id.
        /// </summary>
        [OperationContract(Name = "GetAdministrationForDosageOnTime")]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_DEELLST")]
        Task<ExchangeObject> GetAdministrationForDosageOnTimeAsync(
            [HiXClassId("MEDICAT_DOSISOPTIJD")] HiXObjectReference dosageOnTimeId,
            DateTime startDateTime,
            DateTime stopDateTime,
            [HiXClassId("MEDICAT_RECDEEL")] HiXObjectReference currentPrescriptionId,
            DateTime prescriptionMutationDateTime,
            [HiXClassId("MEDICAT_RECDEEL")] HiXCollectionReference groupPrescriptionIds,
            DateTime administrationMutationDateTime,
            ServiceViewOptions options);

        /// <summary>
        /// Keeps the dosage reference and the time window but drops the prescription and mutation
        /// arguments. Unlike GetAdministrationWithoutRefreshConstraintsAsync, it keeps the window
        /// and takes ServiceViewOptions.
        /// </summary>
        [OperationContract(Name = "GetAdministrationForDosageOnTimeWithoutRefreshConstraints")]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_DEELLST")]
        Task<ExchangeObject> GetAdministrationForDosageOnTimeWithoutRefreshConstraintsAsync(
            [HiXClassId("MEDICAT_DOSISOPTIJD")] HiXObjectReference dosageOnTimeId,
            DateTime startDateTime,
            DateTime stopDateTime,
            ServiceViewOptions options);

        /// <summary>
        /// Returns the administration object. The note is a plain string without AllowNull, unlike
        /// the optional strings on the administered updates further down.
        /// </summary>
        [OperationContract(Name = "AddAdministrationNote")]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_DEELLST")]
        Task<ExchangeObject> AddAdministrationNoteAsync(
            [HiXClassId("MEDICAT_DEELLST")] HiXObjectReference administrationId,
            string note,
            ServiceViewOptions options);

        /// <summary>
        /// Takes a new date-time and a note along with the administration reference, and returns
        /// the administration object.
        /// </summary>
        [OperationContract(Name = "MoveAdministration")]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_DEELLST")]
        Task<ExchangeObject> MoveAdministrationAsync([HiXClassId("MEDICAT_DEELLST")] HiXObjectReference administrationId,
            DateTime newDateTime,
            string note,
            ServiceViewOptions options);

        /// <summary>
        /// Takes four original values and four new values for rate, dosage, total dosage and
        /// volume. Each is a nullable double marked AllowNull, so any of the eight may be sent as
        /// null. Originals and new values appear in the same order, so the first original pairs
        /// with the first new value, and so on.
        /// </summary>
        [OperationContract(Name = "UpdateInfusionAdministration")]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_DEELLST")]
        Task<ExchangeObject> UpdateInfusionAdministrationAsync(
            [HiXClassId("MEDICAT_DEELLST")] HiXObjectReference administrationId,
            [HiXParameter(AllowNull = true)] double? originalRate,
            [HiXParameter(AllowNull = true)] double? originalDosage,
            [HiXParameter(AllowNull = true)] double? originalTotalDosage,
            [HiXParameter(AllowNull = true)] double? originalVolume,
            [HiXParameter(AllowNull = true)] double? rate,
            [HiXParameter(AllowNull = true)] double? dosage,
            [HiXParameter(AllowNull = true)] double? totalDosage,
            [HiXParameter(AllowNull = true)] double? volume,
            ServiceViewOptions options);

        /// <summary>
        /// Non-nullable counterpart of the infusion update. Rate, dosage, total dosage and volume
        /// are plain doubles, so all four must be supplied, and no original values are passed.
        /// </summary>
        [OperationContract(Name = "PostInfusionAdministrationFields")]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_DEELLST")]
        Task<ExchangeObject> PostInfusionAdministrationFieldsAsync(
            [HiXClassId("MEDICAT_DEELLST")] HiXObjectReference administrationId,
            double rate,
            double dosage,
            double totalDosage,
            double volume,
            ServiceViewOptions options);

        /// <summary>
        /// Takes a single plain dosage double, compared with the four infusion fields in the
        /// operation above.
        /// </summary>
        [OperationContract(Name = "PostAdministrationFields")]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_DEELLST")]
        Task<ExchangeObject> PostAdministrationFieldsAsync(
            [HiXClassId("MEDICAT_DEELLST")] HiXObjectReference administrationId,
            double dosage,
            ServiceViewOptions options);

        /// <summary>
        /// Records the administration at the given time. Dosage and batch number may be null, while
        /// the scan type is passed as a class-tagged reference.
        /// </summary>
        [OperationContract(Name = "UpdateAdministrationAsAdministered")]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_DEELLST")]
        Task<ExchangeObject> UpdateAdministrationAsAdministeredAsync(
            [HiXClassId("MEDICAT_DEELLST")] HiXObjectReference administrationId,
            DateTime administrationDateTime,
            [HiXParameter(AllowNull = true)] double? dosage,
            [HiXParameter(AllowNull = true)] string batchNumber,
            [HiXClassId("MEDICAT_SCANTYPE")] HiXObjectReference scanTypeId,
            ServiceViewOptions options);

        /// <summary>
        /// Same arguments as UpdateAdministrationAsAdministeredAsync, plus a nullable barcode parse
        /// result description placed just before the options.
        /// </summary>
        [OperationContract(Name = "UpdateAdministrationAsAdministeredWithBarcodeParseResultDescription")]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_DEELLST")]
        Task<ExchangeObject> UpdateAdministrationAsAdministeredWithBarcodeParseResultDescriptionAsync(
            [HiXClassId("MEDICAT_DEELLST")] HiXObjectReference administrationId,
            DateTime administrationDateTime,
            [HiXParameter(AllowNull = true)] double? dosage,
            [HiXParameter(AllowNull = true)] string batchNumber,
            [HiXClassId("MEDICAT_SCANTYPE")] HiXObjectReference scanTypeId,
            [HiXParameter(AllowNull = true)] string barcodeParseResultDescription,
            ServiceViewOptions options);

        /// <summary>
        /// Infusion form of the administered update. The four infusion values and the batch number
        /// are all nullable, followed by the scan type reference.
        /// </summary>
        [OperationContract(Name = "UpdateInfusionAdministrationAsAdministered")]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_DEELLST")]
        Task<ExchangeObject> UpdateInfusionAdministrationAsAdministeredAsync(
            [HiXClassId("MEDICAT_DEELLST")] HiXObjectReference administrationId,
            DateTime administrationDateTime,
            [HiXParameter(AllowNull = true)] double? rate,
            [HiXParameter(AllowNull = true)] double? dosage,
            [HiXParameter(AllowNull = true)] double? totalDosage,
            [HiXParameter(AllowNull = true)] double? volume,
            [HiXParameter(AllowNull = true)] string batchNumber,
            [HiXClassId("MEDICAT_SCANTYPE")] HiXObjectReference scanTypeId,
            ServiceViewOptions options);
        
        /// <summary>
        /// Same as the infusion administered update, with a nullable barcode parse result
        /// description added after the scan type.
        /// </summary>
        [OperationContract(Name = "UpdateInfusionAdministrationAsAdministeredWithBarcodeParseResultDescription")]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_DEELLST")]
        Task<ExchangeObject> UpdateInfusionAdministrationAsAdministeredWithBarcodeParseResultDescriptionAsync(
            [HiXClassId("MEDICAT_DEELLST")] HiXObjectReference administrationId,
            DateTime administrationDateTime,
            [HiXParameter(AllowNull = true)] double? rate,
            [HiXParameter(AllowNull = true)] double? dosage,
            [HiXParameter(AllowNull = true)] double? totalDosage,
            [HiXParameter(AllowNull = true)] double? volume,
            [HiXParameter(AllowNull = true)] string batchNumber,
            [HiXClassId("MEDICAT_SCANTYPE")] HiXObjectReference scanTypeId,
            [HiXParameter(AllowNull = true)] string barcodeParseResultDescription,
            ServiceViewOptions options);

        /// <summary>
        /// Needs only the administration reference and a date-time. It takes no dosage, batch or
        /// scan arguments.
        /// </summary>
        [OperationContract(Name = "UpdateAdministrationAsNotAdministered")]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_DEELLST")]
        Task<ExchangeObject> UpdateAdministrationAsNotAdministeredAsync(
            [HiXClassId("MEDICAT_DEELLST")] HiXObjectReference administrationId,
            DateTime administrationDateTime,
            ServiceViewOptions options);

        /// <summary>
        /// Returns a bool instead of an object and takes no options argument, so no return class id
        /// is declared.
        /// </summary>
        [OperationContract(Name = "UndoAdministration")]
        [HiXPatientRequired]
        Task<bool> UndoAdministrationAsync([HiXClassId("MEDICAT_DEELLST")] HiXObjectReference administrationId);

        /// <summary>
        /// Adds an administration reference to the arguments of ParseBarcodeAsync. Both take the
        /// raw barcode string and a collection of barcode type references, and both return a
        /// collection under the same class id.
        /// </summary>
        [OperationContract(Name = "ParseBarcodeForAdministration")]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_BARCDPARS")]
        Task<ExchangeCollection> ParseBarcodeForAdministrationAsync(string barcode,
            [HiXClassId("MEDICAT_BARCODETYP")] HiXCollectionReference barcodeTypeIds,
            [HiXClassId("MEDICAT_DEELLST")] HiXObjectReference administrationId,
            ServiceQueryOptions options);

        /// <summary>
        /// Parses the barcode without tying it to any administration.
        /// </summary>
        [OperationContract(Name = "ParseBarcode")]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_BARCDPARS")]
        Task<ExchangeCollection> ParseBarcodeAsync(string barcode,
            [HiXClassId("MEDICAT_BARCODETYP")] HiXCollectionReference barcodeTypeIds,
            ServiceQueryOptions options);

        /// <summary>
        /// The three medicine-based dosage queries share one signature: a medicine reference, a
        /// start and end time, and query options, returning dosage-on-time collections. They differ
        /// only in operation name. Their window's second argument is named endDateTime, whereas the
        /// administration reads name it stopDateTime.
        /// </summary>
        [OperationContract(Name = "GetAdministrableTradeProductDosagesForMedicine")]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_DOSISOPTIJD")]
        Task<ExchangeCollection> GetAdministrableTradeProductDosagesForMedicineAsync(
            [HiXClassId("MEDICAT_MEDICIJN")] HiXObjectReference medicineId,
            DateTime startDateTime,
            DateTime endDateTime,
            ServiceQueryOptions options);

        [OperationContract(Name = "GetAdministrablePrescriptionProductDosagesForMedicine")]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_DOSISOPTIJD")]
        Task<ExchangeCollection> GetAdministrablePrescriptionProductDosagesForMedicineAsync(
            [HiXClassId("MEDICAT_MEDICIJN")] HiXObjectReference medicineId,
            DateTime startDateTime,
            DateTime endDateTime,
            ServiceQueryOptions options);

        [OperationContract(Name = "GetAdministrableGenericProductDosagesForMedicine")]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_DOSISOPTIJD")]
        Task<ExchangeCollection> GetAdministrableGenericProductDosagesForMedicineAsync(
            [HiXClassId("MEDICAT_MEDICIJN")] HiXObjectReference medicineId,
            DateTime startDateTime,
            DateTime endDateTime,
            ServiceQueryOptions options);

        /// <summary>
        /// Starts from a prescription reference instead of a medicine, with the same window and the
        /// same returned class id.
        /// </summary>
        [OperationContract(Name = "GetAdministrableDosagesForPrescription")]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_DOSISOPTIJD")]
        Task<ExchangeCollection> GetAdministrableDosagesForPrescriptionAsync(
            [HiXClassId("MEDICAT_RECDEEL")] HiXObjectReference prescriptionId,
            DateTime startDateTime,
            DateTime endDateTime,
            ServiceQueryOptions options);

        /// <summary>
        /// Starts from a preparation task reference, whose class id differs from every other
        /// reference in this contract. The window and returned class id are the same as in the
        /// other dosage queries.
        /// </summary>
        [OperationContract(Name = "GetAdministrableDosagesForPreparation")]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_DOSISOPTIJD")]
        Task<ExchangeCollection> GetAdministrableDosagesForPreparationAsync(
            [HiXClassId("APOBER_BEROP")] HiXObjectReference preparationTaskId,
            DateTime startDateTime,
            DateTime endDateTime,
            ServiceQueryOptions options);

        /// <summary>
        /// Returns the administration object and takes ServiceQueryOptions rather than view
        /// options.
        /// </summary>
        [OperationContract(Name = "ApproveAdministration")]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_DEELLST")]
        Task<ExchangeObject> ApproveAdministrationAsync(
            [HiXClassId("MEDICAT_DEELLST")] HiXObjectReference administrationId,
            ServiceQueryOptions options);

        /// <summary>
        /// Pairs with ApproveAdministrationAsync but returns only a bool and takes no options.
        /// </summary>
        [OperationContract(Name = "IsAdministrationApproved")]
        [HiXPatientRequired]
        Task<bool> IsAdministrationApprovedAsync([HiXClassId("MEDICAT_DEELLST")] HiXObjectReference administrationId);

        /// <summary>
        /// Returns an object tagged with a separate administration item class id, built from an
        /// administration reference and a start and stop window.
        /// </summary>
        [OperationContract(Name = "GetAdministrationItem")]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_ADMINITEM")]
        Task<ExchangeObject> GetAdministrationItemAsync(
            [HiXClassId("MEDICAT_DEELLST")] HiXObjectReference administrationId,
            DateTime startDateTime,
            DateTime stopDateTime,
            ServiceQueryOptions options);

        /// <summary>
        /// Returns a bool computed from the same window, current prescription, prescription
        /// mutation time, group prescription collection and administration mutation time that
        /// GetAdministrationAsync and GetAdministrationForDosageOnTimeAsync take. It needs no
        /// administration or dosage reference.
        /// </summary>
        [OperationContract(Name = "IsAdministrationRegistrationRefreshNeeded")]
        [HiXPatientRequired]
        Task<bool> IsAdministrationRegistrationRefreshNeededAsync(DateTime startDateTime,
            DateTime stopDateTime,
            [HiXClassId("MEDICAT_RECDEEL")] HiXObjectReference currentPrescriptionId,
            DateTime prescriptionMutationDateTime,
            [HiXClassId("MEDICAT_RECDEEL")] HiXCollectionReference groupPrescriptionIds,
            DateTime administrationMutationDateTime);
    }
}
