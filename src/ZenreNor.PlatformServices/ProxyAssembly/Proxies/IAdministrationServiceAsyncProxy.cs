/*
 * Asynchronous client for the medication administration operations: reading administrations and
 * their patient holder, changing them (notes, moves, dosages, administered or not, undo,
 * approval), parsing barcodes and listing administrable dosages. Every method turns its arguments
 * into an ActionInfo of named, typed parameters in signature order. It then awaits the async
 * delegate fixed at construction and casts the returned object to ExchangeObject,
 * ExchangeCollection or bool. Options come as ServiceViewOptions or ServiceQueryOptions, and each
 * method passes its own kind through unchanged. The three bool-returning methods take no options
 * at all, and the proxy keeps no state between calls.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
	/// <summary>
	/// Client proxy for IAdministrationService; every method builds an ActionInfo and hands it to the supplied transport.
	/// </summary>
	public sealed class IAdministrationServiceAsyncProxy : ZenreNor.PlatformServices.Medication.Contracts.IAdministrationServiceAsync, IServiceProxy
	{
		/// <summary>
		/// Delegate pair set once in the constructor and read-only afterwards.
		/// </summary>
		private readonly Func<ActionInfo, object> _workFunc;
		/// <summary>
		/// Operations await this delegate. Its Task must complete with an object of the calling
		/// method's result type, which means a boxed bool for the three bool operations.
		/// </summary>
		private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

		/// <summary>
		/// Exposes NewProxy as a CreateServiceProxyDelegate.
		/// </summary>
		public static CreateServiceProxyDelegate NewProxyDelegate() => NewProxy;

		/// <summary>
		/// Factory matching CreateServiceProxyDelegate, returning the proxy as IServiceProxy.
		/// </summary>
		public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			return new IAdministrationServiceAsyncProxy(workFunc, workAsyncFunc);
		}

		/// <summary>
		/// Stores the delegates unchecked; a null async delegate surfaces as a
		/// NullReferenceException on the first call.
		/// </summary>
		public IAdministrationServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			_workFunc = workFunc;
			_workAsyncFunc = workAsyncFunc;
		}

		/// <summary>
		/// Sends only a time window and view options. DateTime is a value type, so both bounds are
		/// boxed into the parameter array, and DateTime.MinValue is sent like any other value.
		/// Nothing here checks that start precedes stop.
		/// </summary>
		public async Task<ExchangeObject> GetAdministrationPatientHolderAsync(DateTime startDateTime, DateTime stopDateTime, ServiceViewOptions options)
		{
			// The name string keeps Async while both action strings use the bare operation name,
			// the response one with Response appended. All three must change together if the
			// operation is renamed.
			ActionInfo actionInfo = new ActionInfo("GetAdministrationPatientHolderAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministrationService/GetAdministrationPatientHolder",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministrationService/GetAdministrationPatientHolderResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("startDateTime", typeof(DateTime), startDateTime), new ActionParameterInfo("stopDateTime", typeof(DateTime), stopDateTime), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Sends eight arguments in fixed order. They are the administration, the window bounds,
		/// the current prescription with its mutation time, the group prescriptions as a
		/// HiXCollectionReference, the administration mutation time and the options. The six values
		/// between the administration and the options are the same inputs
		/// IsAdministrationRegistrationRefreshNeededAsync takes.
		/// </summary>
		public async Task<ExchangeObject> GetAdministrationAsync(HiXObjectReference administrationId, DateTime startDateTime, DateTime stopDateTime, HiXObjectReference currentPrescriptionId, DateTime prescriptionMutationDateTime, HiXCollectionReference groupPrescriptionIds, DateTime administrationMutationDateTime, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetAdministrationAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministrationService/GetAdministration",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministrationService/GetAdministrationResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("administrationId", typeof(HiXObjectReference), administrationId), new ActionParameterInfo("startDateTime", typeof(DateTime), startDateTime), new ActionParameterInfo("stopDateTime", typeof(DateTime), stopDateTime), new ActionParameterInfo("currentPrescriptionId", typeof(HiXObjectReference), currentPrescriptionId), new ActionParameterInfo("prescriptionMutationDateTime", typeof(DateTime), prescriptionMutationDateTime), new ActionParameterInfo("groupPrescriptionIds", typeof(HiXCollectionReference), groupPrescriptionIds), new ActionParameterInfo("administrationMutationDateTime", typeof(DateTime), administrationMutationDateTime), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Counterpart of GetAdministrationAsync that drops the window and mutation arguments and
		/// takes ServiceQueryOptions instead of ServiceViewOptions. Each parameter is typed, so
		/// passing the other options type does not compile.
		/// </summary>
		public async Task<ExchangeObject> GetAdministrationWithoutRefreshConstraintsAsync(HiXObjectReference administrationId, ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetAdministrationWithoutRefreshConstraintsAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministrationService/GetAdministrationWithoutRefreshConstraints",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministrationService/GetAdministrationWithoutRefreshConstraintsResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("administrationId", typeof(HiXObjectReference), administrationId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Plain lookup by reference, with two parameters: administrationId, then view options.
		/// </summary>
		public async Task<ExchangeObject> GetAdministrationByIdAsync(HiXObjectReference administrationId, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetAdministrationByIdAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministrationService/GetAdministrationById",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministrationService/GetAdministrationByIdResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("administrationId", typeof(HiXObjectReference), administrationId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Same eight-argument layout as GetAdministrationAsync, except that the first reference
		/// names a dosage-on-time instead of an administration.
		/// </summary>
		public async Task<ExchangeObject> GetAdministrationForDosageOnTimeAsync(HiXObjectReference dosageOnTimeId, DateTime startDateTime, DateTime stopDateTime, HiXObjectReference currentPrescriptionId, DateTime prescriptionMutationDateTime, HiXCollectionReference groupPrescriptionIds, DateTime administrationMutationDateTime, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetAdministrationForDosageOnTimeAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministrationService/GetAdministrationForDosageOnTime",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministrationService/GetAdministrationForDosageOnTimeResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("dosageOnTimeId", typeof(HiXObjectReference), dosageOnTimeId), new ActionParameterInfo("startDateTime", typeof(DateTime), startDateTime), new ActionParameterInfo("stopDateTime", typeof(DateTime), stopDateTime), new ActionParameterInfo("currentPrescriptionId", typeof(HiXObjectReference), currentPrescriptionId), new ActionParameterInfo("prescriptionMutationDateTime", typeof(DateTime), prescriptionMutationDateTime), new ActionParameterInfo("groupPrescriptionIds", typeof(HiXCollectionReference), groupPrescriptionIds), new ActionParameterInfo("administrationMutationDateTime", typeof(DateTime), administrationMutationDateTime), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Dosage-on-time lookup that keeps the time window but drops the prescription and mutation
		/// arguments, still with ServiceViewOptions.
		/// </summary>
		public async Task<ExchangeObject> GetAdministrationForDosageOnTimeWithoutRefreshConstraintsAsync(HiXObjectReference dosageOnTimeId, DateTime startDateTime, DateTime stopDateTime, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetAdministrationForDosageOnTimeWithoutRefreshConstraintsAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministrationService/GetAdministrationForDosageOnTimeWithoutRefreshConstraints",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministrationService/GetAdministrationForDosageOnTimeWithoutRefreshConstraintsResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("dosageOnTimeId", typeof(HiXObjectReference), dosageOnTimeId), new ActionParameterInfo("startDateTime", typeof(DateTime), startDateTime), new ActionParameterInfo("stopDateTime", typeof(DateTime), stopDateTime), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Adds a note to an existing administration. The action strings carry the
		/// IAdministrationService contract name, which is what separates this call from the draft
		/// proxy's method of the same name.
		/// </summary>
		public async Task<ExchangeObject> AddAdministrationNoteAsync(HiXObjectReference administrationId, string note, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("AddAdministrationNoteAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministrationService/AddAdministrationNote",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministrationService/AddAdministrationNoteResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("administrationId", typeof(HiXObjectReference), administrationId), new ActionParameterInfo("note", typeof(string), note), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Sends the administration reference, the target DateTime and a note. The note is a plain
		/// string and goes through unchecked, null or empty.
		/// </summary>
		public async Task<ExchangeObject> MoveAdministrationAsync(HiXObjectReference administrationId, DateTime newDateTime, string note, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("MoveAdministrationAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministrationService/MoveAdministration",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministrationService/MoveAdministrationResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("administrationId", typeof(HiXObjectReference), administrationId), new ActionParameterInfo("newDateTime", typeof(DateTime), newDateTime), new ActionParameterInfo("note", typeof(string), note), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Carries the four original infusion values and the four new ones, all double?. A null
		/// double? boxes to null and a set one boxes to a double. Each entry keeps typeof(double?),
		/// so the declared type is present even when the value is absent.
		/// </summary>
		public async Task<ExchangeObject> UpdateInfusionAdministrationAsync(HiXObjectReference administrationId, double? originalRate, double? originalDosage, double? originalTotalDosage, double? originalVolume, double? rate, double? dosage, double? totalDosage, double? volume, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("UpdateInfusionAdministrationAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministrationService/UpdateInfusionAdministration",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministrationService/UpdateInfusionAdministrationResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("administrationId", typeof(HiXObjectReference), administrationId), new ActionParameterInfo("originalRate", typeof(double?), originalRate), new ActionParameterInfo("originalDosage", typeof(double?), originalDosage), new ActionParameterInfo("originalTotalDosage", typeof(double?), originalTotalDosage), new ActionParameterInfo("originalVolume", typeof(double?), originalVolume), new ActionParameterInfo("rate", typeof(double?), rate), new ActionParameterInfo("dosage", typeof(double?), dosage), new ActionParameterInfo("totalDosage", typeof(double?), totalDosage), new ActionParameterInfo("volume", typeof(double?), volume), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Unlike UpdateInfusionAdministrationAsync, there are no originals and the four values are
		/// non-nullable doubles. Every field is therefore always sent, and a zero is a real zero
		/// rather than an omission.
		/// </summary>
		public async Task<ExchangeObject> PostInfusionAdministrationFieldsAsync(HiXObjectReference administrationId, double rate, double dosage, double totalDosage, double volume, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("PostInfusionAdministrationFieldsAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministrationService/PostInfusionAdministrationFields",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministrationService/PostInfusionAdministrationFieldsResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("administrationId", typeof(HiXObjectReference), administrationId), new ActionParameterInfo("rate", typeof(double), rate), new ActionParameterInfo("dosage", typeof(double), dosage), new ActionParameterInfo("totalDosage", typeof(double), totalDosage), new ActionParameterInfo("volume", typeof(double), volume), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Takes a single non-nullable dosage, so this method has no way to leave the dosage out.
		/// </summary>
		public async Task<ExchangeObject> PostAdministrationFieldsAsync(HiXObjectReference administrationId, double dosage, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("PostAdministrationFieldsAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministrationService/PostAdministrationFields",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministrationService/PostAdministrationFieldsResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("administrationId", typeof(HiXObjectReference), administrationId), new ActionParameterInfo("dosage", typeof(double), dosage), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Marks an administration as given at administrationDateTime. Dosage is optional
		/// (double?), while batchNumber and scanTypeId are references that may be null.
		/// </summary>
		public async Task<ExchangeObject> UpdateAdministrationAsAdministeredAsync(HiXObjectReference administrationId, DateTime administrationDateTime, double? dosage, string batchNumber, HiXObjectReference scanTypeId, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("UpdateAdministrationAsAdministeredAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministrationService/UpdateAdministrationAsAdministered",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministrationService/UpdateAdministrationAsAdministeredResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("administrationId", typeof(HiXObjectReference), administrationId), new ActionParameterInfo("administrationDateTime", typeof(DateTime), administrationDateTime), new ActionParameterInfo("dosage", typeof(double?), dosage), new ActionParameterInfo("batchNumber", typeof(string), batchNumber), new ActionParameterInfo("scanTypeId", typeof(HiXObjectReference), scanTypeId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Identical to UpdateAdministrationAsAdministeredAsync with barcodeParseResultDescription
		/// inserted just before options, which moves options to the seventh slot.
		/// </summary>
		public async Task<ExchangeObject> UpdateAdministrationAsAdministeredWithBarcodeParseResultDescriptionAsync(HiXObjectReference administrationId, DateTime administrationDateTime, double? dosage, string batchNumber, HiXObjectReference scanTypeId, string barcodeParseResultDescription, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("UpdateAdministrationAsAdministeredWithBarcodeParseResultDescriptionAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministrationService/UpdateAdministrationAsAdministeredWithBarcodeParseResultDescription",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministrationService/UpdateAdministrationAsAdministeredWithBarcodeParseResultDescriptionResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("administrationId", typeof(HiXObjectReference), administrationId), new ActionParameterInfo("administrationDateTime", typeof(DateTime), administrationDateTime), new ActionParameterInfo("dosage", typeof(double?), dosage), new ActionParameterInfo("batchNumber", typeof(string), batchNumber), new ActionParameterInfo("scanTypeId", typeof(HiXObjectReference), scanTypeId), new ActionParameterInfo("barcodeParseResultDescription", typeof(string), barcodeParseResultDescription), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Infusion form of marking as administered: the four nullable infusion values sit between
		/// the time and the batch number, giving eight arguments before options.
		/// </summary>
		public async Task<ExchangeObject> UpdateInfusionAdministrationAsAdministeredAsync(HiXObjectReference administrationId, DateTime administrationDateTime, double? rate, double? dosage, double? totalDosage, double? volume, string batchNumber, HiXObjectReference scanTypeId, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("UpdateInfusionAdministrationAsAdministeredAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministrationService/UpdateInfusionAdministrationAsAdministered",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministrationService/UpdateInfusionAdministrationAsAdministeredResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("administrationId", typeof(HiXObjectReference), administrationId), new ActionParameterInfo("administrationDateTime", typeof(DateTime), administrationDateTime), new ActionParameterInfo("rate", typeof(double?), rate), new ActionParameterInfo("dosage", typeof(double?), dosage), new ActionParameterInfo("totalDosage", typeof(double?), totalDosage), new ActionParameterInfo("volume", typeof(double?), volume), new ActionParameterInfo("batchNumber", typeof(string), batchNumber), new ActionParameterInfo("scanTypeId", typeof(HiXObjectReference), scanTypeId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Infusion form with the barcode description, the longest request here at ten parameters;
		/// the description again comes right before options.
		/// </summary>
		public async Task<ExchangeObject> UpdateInfusionAdministrationAsAdministeredWithBarcodeParseResultDescriptionAsync(HiXObjectReference administrationId, DateTime administrationDateTime, double? rate, double? dosage, double? totalDosage, double? volume, string batchNumber, HiXObjectReference scanTypeId, string barcodeParseResultDescription, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("UpdateInfusionAdministrationAsAdministeredWithBarcodeParseResultDescriptionAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministrationService/UpdateInfusionAdministrationAsAdministeredWithBarcodeParseResultDescription",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministrationService/UpdateInfusionAdministrationAsAdministeredWithBarcodeParseResultDescriptionResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("administrationId", typeof(HiXObjectReference), administrationId), new ActionParameterInfo("administrationDateTime", typeof(DateTime), administrationDateTime), new ActionParameterInfo("rate", typeof(double?), rate), new ActionParameterInfo("dosage", typeof(double?), dosage), new ActionParameterInfo("totalDosage", typeof(double?), totalDosage), new ActionParameterInfo("volume", typeof(double?), volume), new ActionParameterInfo("batchNumber", typeof(string), batchNumber), new ActionParameterInfo("scanTypeId", typeof(HiXObjectReference), scanTypeId), new ActionParameterInfo("barcodeParseResultDescription", typeof(string), barcodeParseResultDescription), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Marks the administration as not given at the supplied time; unlike the administered
		/// variants, it carries no dosage, batch or scan data.
		/// </summary>
		public async Task<ExchangeObject> UpdateAdministrationAsNotAdministeredAsync(HiXObjectReference administrationId, DateTime administrationDateTime, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("UpdateAdministrationAsNotAdministeredAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministrationService/UpdateAdministrationAsNotAdministered",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministrationService/UpdateAdministrationAsNotAdministeredResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("administrationId", typeof(HiXObjectReference), administrationId), new ActionParameterInfo("administrationDateTime", typeof(DateTime), administrationDateTime), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Returns bool, so the ActionInfo records typeof(bool) and passes false in the slot the
		/// object-returning methods fill with null. Only the administration reference is sent, with
		/// no options.
		/// </summary>
		public async Task<bool> UndoAdministrationAsync(HiXObjectReference administrationId)
		{
			ActionInfo actionInfo = new ActionInfo("UndoAdministrationAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministrationService/UndoAdministration",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministrationService/UndoAdministrationResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("administrationId", typeof(HiXObjectReference), administrationId)},
				typeof(bool), false);

			// Unboxing needs the delegate's object to be a boxed bool. A null throws
			// NullReferenceException and any other type throws InvalidCastException.
			return (bool) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Barcode parsing tied to one administration. It returns an ExchangeCollection, and
		/// barcodeTypeIds is a collection reference naming barcode types.
		/// </summary>
		public async Task<ExchangeCollection> ParseBarcodeForAdministrationAsync(string barcode, HiXCollectionReference barcodeTypeIds, HiXObjectReference administrationId, ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("ParseBarcodeForAdministrationAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministrationService/ParseBarcodeForAdministration",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministrationService/ParseBarcodeForAdministrationResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("barcode", typeof(string), barcode), new ActionParameterInfo("barcodeTypeIds", typeof(HiXCollectionReference), barcodeTypeIds), new ActionParameterInfo("administrationId", typeof(HiXObjectReference), administrationId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Same as ParseBarcodeForAdministrationAsync without the administration reference, so the
		/// parse is not tied to any administration.
		/// </summary>
		public async Task<ExchangeCollection> ParseBarcodeAsync(string barcode, HiXCollectionReference barcodeTypeIds, ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("ParseBarcodeAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministrationService/ParseBarcode",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministrationService/ParseBarcodeResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("barcode", typeof(string), barcode), new ActionParameterInfo("barcodeTypeIds", typeof(HiXCollectionReference), barcodeTypeIds), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// First of three medicine-level queries (trade, prescription, generic product dosages)
		/// with identical signatures: a medicine reference, a startDateTime/endDateTime window and
		/// query options. These use endDateTime where the administration reads use stopDateTime.
		/// The name string is what goes into the parameter entry, so it stays as written.
		/// </summary>
		public async Task<ExchangeCollection> GetAdministrableTradeProductDosagesForMedicineAsync(HiXObjectReference medicineId, DateTime startDateTime, DateTime endDateTime, ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetAdministrableTradeProductDosagesForMedicineAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministrationService/GetAdministrableTradeProductDosagesForMedicine",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministrationService/GetAdministrableTradeProductDosagesForMedicineResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("medicineId", typeof(HiXObjectReference), medicineId), new ActionParameterInfo("startDateTime", typeof(DateTime), startDateTime), new ActionParameterInfo("endDateTime", typeof(DateTime), endDateTime), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Prescription-product counterpart of the trade query; only the name and the action
		/// strings differ.
		/// </summary>
		public async Task<ExchangeCollection> GetAdministrablePrescriptionProductDosagesForMedicineAsync(HiXObjectReference medicineId, DateTime startDateTime, DateTime endDateTime, ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetAdministrablePrescriptionProductDosagesForMedicineAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministrationService/GetAdministrablePrescriptionProductDosagesForMedicine",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministrationService/GetAdministrablePrescriptionProductDosagesForMedicineResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("medicineId", typeof(HiXObjectReference), medicineId), new ActionParameterInfo("startDateTime", typeof(DateTime), startDateTime), new ActionParameterInfo("endDateTime", typeof(DateTime), endDateTime), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Generic-product counterpart, the third of the medicine-level queries.
		/// </summary>
		public async Task<ExchangeCollection> GetAdministrableGenericProductDosagesForMedicineAsync(HiXObjectReference medicineId, DateTime startDateTime, DateTime endDateTime, ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetAdministrableGenericProductDosagesForMedicineAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministrationService/GetAdministrableGenericProductDosagesForMedicine",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministrationService/GetAdministrableGenericProductDosagesForMedicineResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("medicineId", typeof(HiXObjectReference), medicineId), new ActionParameterInfo("startDateTime", typeof(DateTime), startDateTime), new ActionParameterInfo("endDateTime", typeof(DateTime), endDateTime), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Same window and options as the medicine queries, but keyed by a prescription reference.
		/// </summary>
		public async Task<ExchangeCollection> GetAdministrableDosagesForPrescriptionAsync(HiXObjectReference prescriptionId, DateTime startDateTime, DateTime endDateTime, ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetAdministrableDosagesForPrescriptionAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministrationService/GetAdministrableDosagesForPrescription",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministrationService/GetAdministrableDosagesForPrescriptionResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("prescriptionId", typeof(HiXObjectReference), prescriptionId), new ActionParameterInfo("startDateTime", typeof(DateTime), startDateTime), new ActionParameterInfo("endDateTime", typeof(DateTime), endDateTime), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Keyed by a preparation task reference; otherwise identical in shape to the prescription
		/// query.
		/// </summary>
		public async Task<ExchangeCollection> GetAdministrableDosagesForPreparationAsync(HiXObjectReference preparationTaskId, DateTime startDateTime, DateTime endDateTime, ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetAdministrableDosagesForPreparationAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministrationService/GetAdministrableDosagesForPreparation",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministrationService/GetAdministrableDosagesForPreparationResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("preparationTaskId", typeof(HiXObjectReference), preparationTaskId), new ActionParameterInfo("startDateTime", typeof(DateTime), startDateTime), new ActionParameterInfo("endDateTime", typeof(DateTime), endDateTime), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Approval takes ServiceQueryOptions, not the ServiceViewOptions used by the draft proxy's
		/// approve method, and returns an ExchangeObject.
		/// </summary>
		public async Task<ExchangeObject> ApproveAdministrationAsync(HiXObjectReference administrationId, ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("ApproveAdministrationAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministrationService/ApproveAdministration",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministrationService/ApproveAdministrationResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("administrationId", typeof(HiXObjectReference), administrationId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Bool check that sends only the administration reference; the same false slot and
		/// unboxing rules apply as in UndoAdministrationAsync.
		/// </summary>
		public async Task<bool> IsAdministrationApprovedAsync(HiXObjectReference administrationId)
		{
			ActionInfo actionInfo = new ActionInfo("IsAdministrationApprovedAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministrationService/IsAdministrationApproved",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministrationService/IsAdministrationApprovedResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("administrationId", typeof(HiXObjectReference), administrationId)},
				typeof(bool), false);

			return (bool) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Reads an administration item within a start/stop window, using ServiceQueryOptions.
		/// </summary>
		public async Task<ExchangeObject> GetAdministrationItemAsync(HiXObjectReference administrationId, DateTime startDateTime, DateTime stopDateTime, ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetAdministrationItemAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministrationService/GetAdministrationItem",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministrationService/GetAdministrationItemResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("administrationId", typeof(HiXObjectReference), administrationId), new ActionParameterInfo("startDateTime", typeof(DateTime), startDateTime), new ActionParameterInfo("stopDateTime", typeof(DateTime), stopDateTime), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Bool check built from six values with no options. They are the window, the current
		/// prescription with its mutation time, the group prescriptions and the administration
		/// mutation time, the same six in the same order that GetAdministrationAsync sends after
		/// its administration reference.
		/// </summary>
		public async Task<bool> IsAdministrationRegistrationRefreshNeededAsync(DateTime startDateTime, DateTime stopDateTime, HiXObjectReference currentPrescriptionId, DateTime prescriptionMutationDateTime, HiXCollectionReference groupPrescriptionIds, DateTime administrationMutationDateTime)
		{
			ActionInfo actionInfo = new ActionInfo("IsAdministrationRegistrationRefreshNeededAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministrationService/IsAdministrationRegistrationRefreshNeeded",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministrationService/IsAdministrationRegistrationRefreshNeededResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("startDateTime", typeof(DateTime), startDateTime), new ActionParameterInfo("stopDateTime", typeof(DateTime), stopDateTime), new ActionParameterInfo("currentPrescriptionId", typeof(HiXObjectReference), currentPrescriptionId), new ActionParameterInfo("prescriptionMutationDateTime", typeof(DateTime), prescriptionMutationDateTime), new ActionParameterInfo("groupPrescriptionIds", typeof(HiXCollectionReference), groupPrescriptionIds), new ActionParameterInfo("administrationMutationDateTime", typeof(DateTime), administrationMutationDateTime)},
				typeof(bool), false);

			// A null from the delegate fails the unboxing here instead of reading as false.
			return (bool) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}
	}
}
