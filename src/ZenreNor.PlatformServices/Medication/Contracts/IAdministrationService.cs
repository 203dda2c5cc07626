/*
 * Declares the service contract for medication administration records. Its operations read
 * administrations for a start/stop window, record them as administered or not administered, move
 * them, add notes, set dosage and infusion fields, undo and approve them, parse barcodes, and list
 * administrable dosages. Every operation is marked HiXPatientRequired, and none takes a patient
 * argument. Several reads and IsAdministrationRegistrationRefreshNeeded share the same
 * refresh-constraint parameters: current prescription, prescription mutation time, group
 * prescriptions and administration mutation time. "WithoutRefreshConstraints" variants omit these
 * parameters.
 */
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;

namespace ZenreNor.PlatformServices.Medication.Contracts
{
    /// <summary>
    /// The Namespace string is part of the contract's published identity, so changing it changes
    /// the contract that clients see.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.example/platformservices/servicecontract")]
    public interface IAdministrationService
    {
        /// <summary>
        /// Returns one MEDICAT_SORTEDPAT object for the given window rather than a MEDICAT_DEELLST
        /// administration.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_SORTEDPAT")]
        ExchangeObject GetAdministrationPatientHolder(DateTime startDateTime, DateTime stopDateTime, ServiceViewOptions options);

        /// <summary>
        /// The prescription reference, group collection and the two mutation timestamps are the
        /// refresh constraints. They match the parameters of
        /// IsAdministrationRegistrationRefreshNeeded.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_DEELLST")]
        ExchangeObject GetAdministration([HiXClassId("MEDICAT_DEELLST")] HiXObjectReference administrationId, DateTime startDateTime, DateTime stopDateTime, [HiXClassId("MEDICAT_RECDEEL")] HiXObjectReference currentPrescriptionId, DateTime prescriptionMutationDateTime, [HiXClassId("MEDICAT_RECDEEL")] HiXCollectionReference groupPrescriptionIds, DateTime administrationMutationDateTime, ServiceViewOptions options);

        /// <summary>
        /// Takes only the administration reference and ServiceQueryOptions, with no window and no
        /// refresh constraints, unlike GetAdministration.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_DEELLST")]
        ExchangeObject GetAdministrationWithoutRefreshConstraints([HiXClassId("MEDICAT_DEELLST")] HiXObjectReference administrationId, ServiceQueryOptions options);

        /// <summary>
        /// Looks up by reference alone, with ServiceViewOptions and no time window.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_DEELLST")]
        ExchangeObject GetAdministrationById([HiXClassId("MEDICAT_DEELLST")] HiXObjectReference administrationId, ServiceViewOptions options);

        /// <summary>
        /// Is keyed by a MEDICAT_DOSISOPTIJD reference but returns a MEDICAT_DEELLST
        /// administration. It takes the same refresh constraints as GetAdministration.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_DEELLST")]
        ExchangeObject GetAdministrationForDosageOnTime([HiXClassId("MEDICAT_DOSISOPTIJD")] HiXObjectReference dosageOnTimeId, DateTime startDateTime, DateTime stopDateTime, [HiXClassId("MEDICAT_RECDEEL")] HiXObjectReference currentPrescriptionId, DateTime prescriptionMutationDateTime, [HiXClassId("MEDICAT_RECDEEL")] HiXCollectionReference groupPrescriptionIds, DateTime administrationMutationDateTime, ServiceViewOptions options);

        /// <summary>
        /// Keeps the time window but drops the four refresh-constraint parameters.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_DEELLST")]
        ExchangeObject GetAdministrationForDosageOnTimeWithoutRefreshConstraints([HiXClassId("MEDICAT_DOSISOPTIJD")] HiXObjectReference dosageOnTimeId, DateTime startDateTime, DateTime stopDateTime, ServiceViewOptions options);

        /// <summary>
        /// Returns the updated administration, so callers get the result without a separate read.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_DEELLST")]
        ExchangeObject AddAdministrationNote([HiXClassId("MEDICAT_DEELLST")] HiXObjectReference administrationId, string note, ServiceViewOptions options);

        /// <summary>
        /// Takes a new time together with a note for the move.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_DEELLST")]
        ExchangeObject MoveAdministration([HiXClassId("MEDICAT_DEELLST")] HiXObjectReference administrationId, DateTime newDateTime, string note, ServiceViewOptions options);

        /// <summary>
        /// Each quantity comes as an original value and a new value: rate, dosage, total dosage and
        /// volume. All eight are nullable with AllowNull, so any of them may be left empty.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_DEELLST")]
        ExchangeObject UpdateInfusionAdministration([HiXClassId("MEDICAT_DEELLST")] HiXObjectReference administrationId, [HiXParameter(AllowNull = true)] double? originalRate, [HiXParameter(AllowNull = true)] double? originalDosage, [HiXParameter(AllowNull = true)] double? originalTotalDosage, [HiXParameter(AllowNull = true)] double? originalVolume, [HiXParameter(AllowNull = true)] double? rate, [HiXParameter(AllowNull = true)] double? dosage, [HiXParameter(AllowNull = true)] double? totalDosage, [HiXParameter(AllowNull = true)] double? volume, ServiceViewOptions options);

        /// <summary>
        /// Unlike UpdateInfusionAdministration, all four quantities are non-nullable doubles, so
        /// each must be supplied. There are no original values.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_DEELLST")]
        ExchangeObject PostInfusionAdministrationFields([HiXClassId("MEDICAT_DEELLST")] HiXObjectReference administrationId, double rate, double dosage, double totalDosage, double volume, ServiceViewOptions options);

        /// <summary>
        /// Is the non-infusion counterpart of PostInfusionAdministrationFields and carries only a
        /// required dosage.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_DEELLST")]
        ExchangeObject PostAdministrationFields([HiXClassId("MEDICAT_DEELLST")] HiXObjectReference administrationId, double dosage, ServiceViewOptions options);

        /// <summary>
        /// Dosage and batch number may be null, but the MEDICAT_SCANTYPE reference carries no
        /// AllowNull marking.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_DEELLST")]
        ExchangeObject UpdateAdministrationAsAdministered([HiXClassId("MEDICAT_DEELLST")] HiXObjectReference administrationId, DateTime administrationDateTime, [HiXParameter(AllowNull = true)] double? dosage, [HiXParameter(AllowNull = true)] string batchNumber, [HiXClassId("MEDICAT_SCANTYPE")] HiXObjectReference scanTypeId, ServiceViewOptions options);

        /// <summary>
        /// Is identical to UpdateAdministrationAsAdministered apart from an extra nullable barcode
        /// parse result description.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_DEELLST")]
        ExchangeObject UpdateAdministrationAsAdministeredWithBarcodeParseResultDescription([HiXClassId("MEDICAT_DEELLST")] HiXObjectReference administrationId, DateTime administrationDateTime, [HiXParameter(AllowNull = true)] double? dosage, [HiXParameter(AllowNull = true)] string batchNumber, [HiXClassId("MEDICAT_SCANTYPE")] HiXObjectReference scanTypeId, [HiXParameter(AllowNull = true)] string barcodeParseResultDescription, ServiceViewOptions options);

        /// <summary>
        /// Is the infusion form of UpdateAdministrationAsAdministered, with nullable rate, dosage,
        /// total dosage and volume and no original values.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_DEELLST")]
        ExchangeObject UpdateInfusionAdministrationAsAdministered([HiXClassId("MEDICAT_DEELLST")] HiXObjectReference administrationId, DateTime administrationDateTime, [HiXParameter(AllowNull = true)] double? rate, [HiXParameter(AllowNull = true)] double? dosage, [HiXParameter(AllowNull = true)] double? totalDosage, [HiXParameter(AllowNull = true)] double? volume, [HiXParameter(AllowNull = true)] string batchNumber, [HiXClassId("MEDICAT_SCANTYPE")] HiXObjectReference scanTypeId, ServiceViewOptions options);

        /// <summary>
        /// Adds the nullable barcode parse result description to the infusion administered update.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_DEELLST")]
        ExchangeObject UpdateInfusionAdministrationAsAdministeredWithBarcodeParseResultDescription([HiXClassId("MEDICAT_DEELLST")] HiXObjectReference administrationId, DateTime administrationDateTime, [HiXParameter(AllowNull = true)] double? rate, [HiXParameter(AllowNull = true)] double? dosage, [HiXParameter(AllowNull = true)] double? totalDosage, [HiXParameter(AllowNull = true)] double? volume, [HiXParameter(AllowNull = true)] string batchNumber, [HiXClassId("MEDICAT_SCANTYPE")] HiXObjectReference scanTypeId, [HiXParameter(AllowNull = true)] string barcodeParseResultDescription, ServiceViewOptions options);

        /// <summary>
        /// Needs only the reference and a time, with no quantities or scan type.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_DEELLST")]
        ExchangeObject UpdateAdministrationAsNotAdministered([HiXClassId("MEDICAT_DEELLST")] HiXObjectReference administrationId, DateTime administrationDateTime, ServiceViewOptions options);

        /// <summary>
        /// Returns a bool instead of the administration and takes no options parameter.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        bool UndoAdministration([HiXClassId("MEDICAT_DEELLST")] HiXObjectReference administrationId);

        /// <summary>
        /// Returns a MEDICAT_BARCDPARS collection, so one barcode can yield several parse results.
        /// The barcode type collection and the administration reference are passed alongside the
        /// raw barcode string.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_BARCDPARS")]
        ExchangeCollection ParseBarcodeForAdministration(string barcode, [HiXClassId("MEDICAT_BARCODETYP")] HiXCollectionReference barcodeTypeIds, [HiXClassId("MEDICAT_DEELLST")] HiXObjectReference administrationId, ServiceQueryOptions options);

        /// <summary>
        /// Matches ParseBarcodeForAdministration but has no administration reference.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_BARCDPARS")]
        ExchangeCollection ParseBarcode(string barcode, [HiXClassId("MEDICAT_BARCODETYP")] HiXCollectionReference barcodeTypeIds, ServiceQueryOptions options);

        /// <summary>
        /// This and the next two operations share one signature, a medicine reference plus a
        /// window. They differ only by product level in the name: trade, prescription or generic.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_DOSISOPTIJD")]
        ExchangeCollection GetAdministrableTradeProductDosagesForMedicine([HiXClassId("MEDICAT_MEDICIJN")] HiXObjectReference medicineId, DateTime startDateTime, DateTime endDateTime, ServiceQueryOptions options);

        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_DOSISOPTIJD")]
        ExchangeCollection GetAdministrablePrescriptionProductDosagesForMedicine([HiXClassId("MEDICAT_MEDICIJN")] HiXObjectReference medicineId, DateTime startDateTime, DateTime endDateTime, ServiceQueryOptions options);

        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_DOSISOPTIJD")]
        ExchangeCollection GetAdministrableGenericProductDosagesForMedicine([HiXClassId("MEDICAT_MEDICIJN")] HiXObjectReference medicineId, DateTime startDateTime, DateTime endDateTime, ServiceQueryOptions options);

        /// <summary>
        /// Is keyed by a MEDICAT_RECDEEL prescription reference instead of a medicine.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_DOSISOPTIJD")]
        ExchangeCollection GetAdministrableDosagesForPrescription([HiXClassId("MEDICAT_RECDEEL")] HiXObjectReference prescriptionId, DateTime startDateTime, DateTime endDateTime, ServiceQueryOptions options);

        /// <summary>
        /// Is keyed by an APOBER_BEROP reference and still returns MEDICAT_DOSISOPTIJD items.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_DOSISOPTIJD")]
        ExchangeCollection GetAdministrableDosagesForPreparation([HiXClassId("APOBER_BEROP")] HiXObjectReference preparationTaskId, DateTime startDateTime, DateTime endDateTime, ServiceQueryOptions options);

        /// <summary>
        /// Returns the administration object, while IsAdministrationApproved only reports a bool.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_DEELLST")]
        ExchangeObject ApproveAdministration([HiXClassId("MEDICAT_DEELLST")] HiXObjectReference administrationId, ServiceQueryOptions options);

        [OperationContract]
        [HiXPatientRequired]
        bool IsAdministrationApproved([HiXClassId("MEDICAT_DEELLST")] HiXObjectReference administrationId);

        /// <summary>
        /// Returns a MEDICAT_ADMINITEM object for an administration within a window, which is a
        /// different class from MEDICAT_DEELLST.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_ADMINITEM")]
        ExchangeObject GetAdministrationItem([HiXClassId("MEDICAT_DEELLST")] HiXObjectReference administrationId, DateTime startDateTime, DateTime stopDateTime, ServiceQueryOptions options);

        /// <summary>
        /// Takes the window and refresh constraints that GetAdministration and
        /// GetAdministrationForDosageOnTime accept and answers with a bool instead of an object.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        bool IsAdministrationRegistrationRefreshNeeded(DateTime startDateTime, DateTime stopDateTime, [HiXClassId("MEDICAT_RECDEEL")] HiXObjectReference currentPrescriptionId, DateTime prescriptionMutationDateTime, [HiXClassId("MEDICAT_RECDEEL")] HiXCollectionReference groupPrescriptionIds, DateTime administrationMutationDateTime);
    }
}
