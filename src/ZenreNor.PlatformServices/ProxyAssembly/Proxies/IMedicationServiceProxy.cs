#pragma warning disable 1591
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;


namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
	/// <summary>
	/// Sealed and built only from the two delegates, so one instance can serve any number of calls
	/// without setup between them.
	/// </summary>
	public sealed class IMedicationServiceProxy : IMedicationService, IServiceProxy
	{
		/// <summary>
		/// Receives every ActionInfo built below and returns the raw result as object. Because each
		/// method casts that result, the delegate must return an instance of the declared return
		/// type or null.
		/// </summary>
		private readonly Func<ActionInfo, object> _workFunc;
		private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

		/// <summary>
		/// Returns the NewProxy method group converted to CreateServiceProxyDelegate. This compiles
		/// only while that delegate's signature matches NewProxy's, and it lets a caller create
		/// proxies through the delegate without naming this class.
		/// </summary>
		public static CreateServiceProxyDelegate NewProxyDelegate()
		{
			return NewProxy;
		}

		/// <summary>
		/// Factory form of the constructor that passes both delegates through unchanged. It does no
		/// null check, so a null work delegate surfaces only as a NullReferenceException on the
		/// first contract call.
		/// </summary>
		public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			return new IMedicationServiceProxy(workFunc, workAsyncFunc);
		}

		public IMedicationServiceProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			_workFunc = workFunc;
			_workAsyncFunc = workAsyncFunc;
		}

		public ExchangeCollection GetMedicationPrescriptions(bool includeActiveMedication, bool includePlannedMedication, bool includeStoppedMedication, bool includeFinishedMedication, [HiXParameter(AllowNull=true)][HiXClassId("MEDICAT_VOORSCHRTP")] HiXCollectionReference prescriptionTypes, [HiXParameter(AllowNull=true)][HiXClassId("MEDICAT_REGTYPE")] HiXCollectionReference registrationTypes, ServiceQueryOptions options)
		{
			// The ActionInfo arguments are, in order: the operation name; the request action
			// identifier; the response action identifier, which is the request identifier with
			// "Response" appended (GetMedicationPrescriptions pairs with
			// GetMedicationPrescriptionsResponse); the parameter descriptors; the declared return
			// type; and a default result, null here. The seven descriptors follow the signature
			// order and repeat each parameter name as a string, so renaming a parameter also
			// requires editing its string here. The two type filters are the only parameters
			// marked as allowed to be null.
			ActionInfo actionInfo = new ActionInfo(
				"GetMedicationPrescriptions",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationService/GetMedicationPrescriptions",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationService/GetMedicationPrescriptionsResponse",
				new ActionParameterInfo[] {
					new ActionParameterInfo("includeActiveMedication", typeof(bool), includeActiveMedication),
					new ActionParameterInfo("includePlannedMedication", typeof(bool), includePlannedMedication),
					new ActionParameterInfo("includeStoppedMedication", typeof(bool), includeStoppedMedication),
					new ActionParameterInfo("includeFinishedMedication", typeof(bool), includeFinishedMedication),
					new ActionParameterInfo("prescriptionTypes", typeof(HiXCollectionReference), prescriptionTypes),
					new ActionParameterInfo("registrationTypes", typeof(HiXCollectionReference), registrationTypes),
					new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
				},
				typeof(ExchangeCollection), null);
			// A reference cast, so a null result passes through as null. A result of any other
			// type throws InvalidCastException here, after the delegate has already run.
			return (ExchangeCollection) _workFunc(actionInfo);
		}

		public ExchangeObject GetMedicationPrescription([HiXClassId("MEDICAT_RECDEEL")] HiXObjectReference medicationId, ServiceViewOptions options)
		{
			// Same pattern for a single record: the object reference and view options become two
			// descriptors, and the result is cast to ExchangeObject rather than
			// ExchangeCollection.
			ActionInfo actionInfo = new ActionInfo(
				"GetMedicationPrescription",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationService/GetMedicationPrescription",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationService/GetMedicationPrescriptionResponse",
				new ActionParameterInfo[] {
					new ActionParameterInfo("medicationId", typeof(HiXObjectReference), medicationId),
					new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
				},
				typeof(ExchangeObject), null);
			return (ExchangeObject) _workFunc(actionInfo);
		}

		/// <summary>
		/// Takes a collection reference rather than a single object reference and expects a
		/// collection back, so a batch of records goes through one delegate call.
		/// </summary>
		public ExchangeCollection TogglePausePrescriptions([HiXClassId("MEDICAT_RECDEEL")] HiXCollectionReference prescriptionIds, ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo(
				"TogglePausePrescriptions",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationService/TogglePausePrescriptions",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationService/TogglePausePrescriptionsResponse",
				new ActionParameterInfo[] {
					new ActionParameterInfo("prescriptionIds", typeof(HiXCollectionReference), prescriptionIds),
					new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
				},
				typeof(ExchangeCollection), null);
			return (ExchangeCollection) _workFunc(actionInfo);
		}

		public ExchangeCollection StopPrescriptionsWithDate([HiXClassId("MEDICAT_RECDEEL")] HiXCollectionReference prescriptionIds, string stopMotivation, [HiXClassId("MEDICAT_STOPRESUSE")] HiXObjectReference stopReasonUsageId, DateTime stopDateTime, ServiceQueryOptions options)
		{
			// The DateTime is boxed into its descriptor as given. Its Kind is not adjusted here,
			// so any time-zone handling happens behind the work delegate.
			ActionInfo actionInfo = new ActionInfo(
				"StopPrescriptionsWithDate",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationService/StopPrescriptionsWithDate",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationService/StopPrescriptionsWithDateResponse",
				new ActionParameterInfo[] {
					new ActionParameterInfo("prescriptionIds", typeof(HiXCollectionReference), prescriptionIds),
					new ActionParameterInfo("stopMotivation", typeof(string), stopMotivation),
					new ActionParameterInfo("stopReasonUsageId", typeof(HiXObjectReference), stopReasonUsageId),
					new ActionParameterInfo("stopDateTime", typeof(DateTime), stopDateTime),
					new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
				},
				typeof(ExchangeCollection), null);
			return (ExchangeCollection) _workFunc(actionInfo);
		}

		public ExchangeCollection StopPrescriptionsWithPolicy([HiXClassId("MEDICAT_RECDEEL")] HiXCollectionReference prescriptionIds, string stopMotivation, [HiXClassId("MEDICAT_STOPRESUSE")] HiXObjectReference stopReasonUsageId, [HiXClassId("MEDICAT_DATUMDEF")] HiXObjectReference dateDefinitionId, [HiXClassId("MEDICAT_BELEIDLINK")] HiXObjectReference dateDefinitionLinkId, ServiceQueryOptions options)
		{
			// Differs from StopPrescriptionsWithDate only in its descriptors: it carries no date
			// of its own and instead sends two object references, dateDefinitionId and
			// dateDefinitionLinkId.
			ActionInfo actionInfo = new ActionInfo(
				"StopPrescriptionsWithPolicy",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationService/StopPrescriptionsWithPolicy",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationService/StopPrescriptionsWithPolicyResponse",
				new ActionParameterInfo[] {
					new ActionParameterInfo("prescriptionIds", typeof(HiXCollectionReference), prescriptionIds),
					new ActionParameterInfo("stopMotivation", typeof(string), stopMotivation),
					new ActionParameterInfo("stopReasonUsageId", typeof(HiXObjectReference), stopReasonUsageId),
					new ActionParameterInfo("dateDefinitionId", typeof(HiXObjectReference), dateDefinitionId),
					new ActionParameterInfo("dateDefinitionLinkId", typeof(HiXObjectReference), dateDefinitionLinkId),
					new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
				},
				typeof(ExchangeCollection), null);
			return (ExchangeCollection) _workFunc(actionInfo);
		}

		public ExchangeCollection GetStopDateDefinitions([HiXClassId("MEDICAT_VOORSCHRTP")] HiXObjectReference prescriptionTypeId, ServiceQueryOptions options)
		{
			// The argument carries the same class id tag as the prescriptionTypes filter in
			// GetMedicationPrescriptions, but here as a single object reference.
			ActionInfo actionInfo = new ActionInfo(
				"GetStopDateDefinitions",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationService/GetStopDateDefinitions",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationService/GetStopDateDefinitionsResponse",
				new ActionParameterInfo[] {
					new ActionParameterInfo("prescriptionTypeId", typeof(HiXObjectReference), prescriptionTypeId),
					new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
				},
				typeof(ExchangeCollection), null);
			return (ExchangeCollection) _workFunc(actionInfo);
		}

		public ExchangeCollection GetStopDateDefinitionLinks([HiXClassId("MEDICAT_DATUMDEF")] HiXObjectReference dateDefinitionId, ServiceQueryOptions options)
		{
			// The argument carries the same class id tag as dateDefinitionId in
			// StopPrescriptionsWithPolicy.
			ActionInfo actionInfo = new ActionInfo(
				"GetStopDateDefinitionLinks",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationService/GetStopDateDefinitionLinks",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationService/GetStopDateDefinitionLinksResponse",
				new ActionParameterInfo[] {
					new ActionParameterInfo("dateDefinitionId", typeof(HiXObjectReference), dateDefinitionId),
					new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
				},
				typeof(ExchangeCollection), null);
			return (ExchangeCollection) _workFunc(actionInfo);
		}

		public ExchangeCollection GetPrescriptionTemplates(string searchText, ServiceQueryOptions options)
		{
			// searchText goes into the descriptor unchanged; null or empty text is not checked at
			// this point.
			ActionInfo actionInfo = new ActionInfo(
				"GetPrescriptionTemplates",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationService/GetPrescriptionTemplates",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationService/GetPrescriptionTemplatesResponse",
				new ActionParameterInfo[] {
					new ActionParameterInfo("searchText", typeof(string), searchText),
					new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
				},
				typeof(ExchangeCollection), null);
			return (ExchangeCollection) _workFunc(actionInfo);
		}

		public ExchangeCollection GetPrescriptionTemplateSuggestions(ServiceQueryOptions options)
		{
			// The only descriptor is the query options, so the ActionInfo carries no filter values
			// of its own.
			ActionInfo actionInfo = new ActionInfo(
				"GetPrescriptionTemplateSuggestions",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationService/GetPrescriptionTemplateSuggestions",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationService/GetPrescriptionTemplateSuggestionsResponse",
				new ActionParameterInfo[] {
					new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
				},
				typeof(ExchangeCollection), null);
			return (ExchangeCollection) _workFunc(actionInfo);
		}

		public ExchangeObject AddPrescriptionFromTemplate([HiXClassId("MEDICAT_SJABLOON")] HiXObjectReference prescriptionTemplateId, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo(
				"AddPrescriptionFromTemplate",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationService/AddPrescriptionFromTemplate",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationService/AddPrescriptionFromTemplateResponse",
				new ActionParameterInfo[] {
					new ActionParameterInfo("prescriptionTemplateId", typeof(HiXObjectReference), prescriptionTemplateId),
					new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
				},
				typeof(ExchangeObject), null);
			return (ExchangeObject) _workFunc(actionInfo);
		}

		public ExchangeObject AddPrescriptionFromTemplateWithWarnings([HiXClassId("MEDICAT_SJABLOON")] HiXObjectReference prescriptionTemplateId, Dictionary<string, string> prescriptionWarnings, ServiceViewOptions options)
		{
			// The descriptor's declared type is the closed generic Dictionary<string, string>,
			// taken from typeof rather than from the argument, so it stays fixed even when a
			// derived dictionary is passed.
			ActionInfo actionInfo = new ActionInfo(
				"AddPrescriptionFromTemplateWithWarnings",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationService/AddPrescriptionFromTemplateWithWarnings",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationService/AddPrescriptionFromTemplateWithWarningsResponse",
				new ActionParameterInfo[] {
					new ActionParameterInfo("prescriptionTemplateId", typeof(HiXObjectReference), prescriptionTemplateId),
					new ActionParameterInfo("prescriptionWarnings", typeof(Dictionary<string, string>), prescriptionWarnings),
					new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
				},
				typeof(ExchangeObject), null);
			return (ExchangeObject) _workFunc(actionInfo);
		}

		public ExchangeObject RequestRepeatRecipe([HiXClassId("MEDICAT_RECDEEL")] HiXObjectReference prescriptionId, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo(
				"RequestRepeatRecipe",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationService/RequestRepeatRecipe",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationService/RequestRepeatRecipeResponse",
				new ActionParameterInfo[] {
					new ActionParameterInfo("prescriptionId", typeof(HiXObjectReference), prescriptionId),
					new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
				},
				typeof(ExchangeObject), null);
			return (ExchangeObject) _workFunc(actionInfo);
		}

		public bool DeletePrescription([HiXClassId("MEDICAT_RECDEEL")] HiXObjectReference prescriptionId)
		{
			// The only value-type return in this class, so the default handed to ActionInfo is
			// false rather than null.
			ActionInfo actionInfo = new ActionInfo(
				"DeletePrescription",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationService/DeletePrescription",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationService/DeletePrescriptionResponse",
				new ActionParameterInfo[] {
					new ActionParameterInfo("prescriptionId", typeof(HiXObjectReference), prescriptionId)
				},
				typeof(bool), false);
			// Unboxing cast: the delegate must return a boxed bool, because a null result throws
			// NullReferenceException here instead of passing through as null.
			return (bool) _workFunc(actionInfo);
		}

		public ExchangeCollection GetStandardDispatchTexts(ServiceViewOptions options)
		{
			// Unlike the other collection-returning methods, this one takes ServiceViewOptions,
			// and that is also the type its descriptor declares.
			ActionInfo actionInfo = new ActionInfo(
				"GetStandardDispatchTexts",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationService/GetStandardDispatchTexts",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationService/GetStandardDispatchTextsResponse",
				new ActionParameterInfo[] {
					new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
				},
				typeof(ExchangeCollection), null);
			return (ExchangeCollection) _workFunc(actionInfo);
		}

		public string GetGipOnlineUrl([HiXClassId("MEDICAT_RECDEEL")] HiXObjectReference prescriptionId)
		{
			ActionInfo actionInfo = new ActionInfo(
				"GetGipOnlineUrl",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationService/GetGipOnlineUrl",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationService/GetGipOnlineUrlResponse",
				new ActionParameterInfo[] {
					new ActionParameterInfo("prescriptionId", typeof(HiXObjectReference), prescriptionId)
				},
				typeof(string), null);
			// A null result from the delegate is returned as null; no empty-string substitution
			// happens here.
			return (string) _workFunc(actionInfo);
		}

	}
}
#pragma warning restore 1591
