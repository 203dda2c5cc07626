/*
 * Implements the prescription-draft service contract as a proxy that does no work itself. Each
 * contract method packs its operation name, a request and a response action URI, its arguments
 * with their declared types, and the expected result type into an ActionInfo. It then hands that
 * to the synchronous work delegate supplied at construction and casts what comes back. The two
 * delegates are the only state, set once in the constructor and shared by every call, so whoever
 * calls NewProxy, directly or through NewProxyDelegate, decides what actually carries out each
 * action.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using Protocol = ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
	/// <summary>
	/// Both fields are readonly and no method writes any other state, so one instance can serve
	/// many calls. Whether calls may overlap safely depends only on the delegates handed in. Adding
	/// a contract method means repeating the same pattern: build an ActionInfo with matching names,
	/// URIs, parameter entries and result type, then cast the delegate's result.
	/// </summary>
	public sealed class IPrescriptionDraftServiceProxy : IPrescriptionDraftService, IServiceProxy
	{
		/// <summary>
		/// Synchronous executor that every contract method in this class invokes. It receives the
		/// ActionInfo describing the call and returns the raw result as object, which the calling
		/// method casts to its own return type.
		/// </summary>
		private readonly Func<ActionInfo, object> _workFunc;
		/// <summary>
		/// Task-returning counterpart, stored together with the synchronous delegate so both arrive
		/// from the same factory call; the contract methods in this class all go through _workFunc.
		/// </summary>
		private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

		/// <summary>
		/// Returns NewProxy as a CreateServiceProxyDelegate, so code that builds proxies
		/// generically can hold one factory per contract without naming this concrete type. The
		/// method-group conversion compiles only while NewProxy's parameter list and return type
		/// match the delegate.
		/// </summary>
		public static CreateServiceProxyDelegate NewProxyDelegate()
		{
			return NewProxy;
		}

		/// <summary>
		/// Each call yields a fresh proxy bound to the given delegates. The IServiceProxy return
		/// type keeps the factory contract-neutral, while the instance still implements
		/// IPrescriptionDraftService for callers that cast to it.
		/// </summary>
		public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			return new IPrescriptionDraftServiceProxy(workFunc, workAsyncFunc);
		}

		/// <summary>
		/// Stores the delegates without checking them: a null workFunc is accepted here and only
		/// surfaces as a NullReferenceException when a contract method tries to invoke it.
		/// </summary>
		public IPrescriptionDraftServiceProxy(Func<ActionInfo, Object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			_workFunc = workFunc;
			_workAsyncFunc = workAsyncFunc;
		}

		/// <summary>
		/// Sends a new start date for the referenced draft. The HiXClassId attribute tags the
		/// reference with class id "MEDICAT_RECDEELDRFT", the tag carried by the prescription
		/// parameter of most methods below; EditPrescription and CorrectPrescription use
		/// "MEDICAT_RECDEEL" instead.
		/// </summary>
		public Protocol.ExchangeObject AlterStartDate([HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")] Protocol.HiXObjectReference prescription, System.DateTime startDate, Protocol.ServiceViewOptions options)
		{
			// ActionInfo takes, in order, the operation name, the request action URI, the response
			// action URI (the request URI with "Response" appended), the parameter entries and the
			// expected result type, with null as the final argument. Entries follow the method's
			// own parameter order, each with its declared type rather than the runtime type, so a
			// null options still carries typeof(ServiceViewOptions).
			var info = new ActionInfo(@"AlterStartDate", @"http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/AlterStartDate", @"http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/AlterStartDateResponse", new ActionParameterInfo[] {
				new ActionParameterInfo(@"prescription", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), prescription),
				new ActionParameterInfo(@"startDate", typeof(System.DateTime), startDate),
				new ActionParameterInfo(@"options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)
			}, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), null);
			// The delegate's object result is cast directly: a result of any other runtime type
			// throws InvalidCastException here, and any exception thrown by the delegate reaches
			// the caller unchanged because nothing catches it.
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject) _workFunc(info);
		}

		/// <summary>
		/// Same shape as AlterStartDate but sent as the separate AlterStartTime action. Both take a
		/// full DateTime, and the proxy forwards the whole value without dropping its date or time
		/// part, leaving any such split to whatever handles the action.
		/// </summary>
		public Protocol.ExchangeObject AlterStartTime([HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")] Protocol.HiXObjectReference prescription, System.DateTime startTime, Protocol.ServiceViewOptions options)
		{
			var info = new ActionInfo(@"AlterStartTime", @"http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/AlterStartTime", @"http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/AlterStartTimeResponse", new ActionParameterInfo[] {
				new ActionParameterInfo(@"prescription", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), prescription),
				new ActionParameterInfo(@"startTime", typeof(System.DateTime), startTime),
				new ActionParameterInfo(@"options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)
			}, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), null);
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject) _workFunc(info);
		}

		/// <summary>
		/// Stop-date counterpart of AlterStartDate. Nothing here compares stopDate with a start
		/// date, so any ordering rule between the two is enforced, if at all, beyond the delegate.
		/// </summary>
		public Protocol.ExchangeObject AlterStopDate([HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")] Protocol.HiXObjectReference prescription, System.DateTime stopDate, Protocol.ServiceViewOptions options)
		{
			var info = new ActionInfo(@"AlterStopDate", @"http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/AlterStopDate", @"http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/AlterStopDateResponse", new ActionParameterInfo[] {
				new ActionParameterInfo(@"prescription", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), prescription),
				new ActionParameterInfo(@"stopDate", typeof(System.DateTime), stopDate),
				new ActionParameterInfo(@"options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)
			}, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), null);
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject) _workFunc(info);
		}

		/// <summary>
		/// Forwards the whole stopTime DateTime under its own action name; only the strings and the
		/// parameter name differ from AlterStopDate.
		/// </summary>
		public Protocol.ExchangeObject AlterStopTime([HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")] Protocol.HiXObjectReference prescription, System.DateTime stopTime, Protocol.ServiceViewOptions options)
		{
			var info = new ActionInfo(@"AlterStopTime", @"http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/AlterStopTime", @"http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/AlterStopTimeResponse", new ActionParameterInfo[] {
				new ActionParameterInfo(@"prescription", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), prescription),
				new ActionParameterInfo(@"stopTime", typeof(System.DateTime), stopTime),
				new ActionParameterInfo(@"options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)
			}, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), null);
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject) _workFunc(info);
		}

		/// <summary>
		/// The flag is a non-nullable Boolean, so true or false is always sent; this layer has no
		/// way to express "unchanged".
		/// </summary>
		public Protocol.ExchangeObject AlterAsNeeded([HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")] Protocol.HiXObjectReference prescription, System.Boolean asNeeded, Protocol.ServiceViewOptions options)
		{
			var info = new ActionInfo(@"AlterAsNeeded", @"http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/AlterAsNeeded", @"http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/AlterAsNeededResponse", new ActionParameterInfo[] {
				new ActionParameterInfo(@"prescription", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), prescription),
				new ActionParameterInfo(@"asNeeded", typeof(System.Boolean), asNeeded),
				new ActionParameterInfo(@"options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)
			}, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), null);
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject) _workFunc(info);
		}

		/// <summary>
		/// The only alter method taking a value pair: amount is a Double and unit is a second
		/// reference tagged "MEDICAT_EENHEID". For example, amount 3 with a unit reference yields
		/// entries prescription, amount, unit, options in that order, matching the signature.
		/// </summary>
		public Protocol.ExchangeObject AlterFrequency([HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")] Protocol.HiXObjectReference prescription, System.Double amount, [HiXClassId(ClassId = "MEDICAT_EENHEID")] Protocol.HiXObjectReference unit, Protocol.ServiceViewOptions options)
		{
			var info = new ActionInfo(@"AlterFrequency", @"http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/AlterFrequency", @"http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/AlterFrequencyResponse", new ActionParameterInfo[] {
				new ActionParameterInfo(@"prescription", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), prescription),
				new ActionParameterInfo(@"amount", typeof(System.Double), amount),
				new ActionParameterInfo(@"unit", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), unit),
				new ActionParameterInfo(@"options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)
			}, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), null);
			// Returns the cast result from the work delegate as the updated draft view; a failure
			// inside the delegate surfaces here as its exception.
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject) _workFunc(info);
		}

		/// <summary>
		/// The Double is passed on unchanged, including zero, negative values, NaN or infinity; any
		/// range rule belongs to whatever executes the action.
		/// </summary>
		public Protocol.ExchangeObject AlterDosageAmount([HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")] Protocol.HiXObjectReference prescription, System.Double dosageAmount, Protocol.ServiceViewOptions options)
		{
			var info = new ActionInfo(@"AlterDosageAmount", @"http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/AlterDosageAmount", @"http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/AlterDosageAmountResponse", new ActionParameterInfo[] {
				new ActionParameterInfo(@"prescription", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), prescription),
				new ActionParameterInfo(@"dosageAmount", typeof(System.Double), dosageAmount),
				new ActionParameterInfo(@"options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)
			}, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), null);
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject) _workFunc(info);
		}

		/// <summary>
		/// The note string is forwarded as given, and a null note reaches the delegate as a null
		/// argument value with its declared type still recorded as String.
		/// </summary>
		public Protocol.ExchangeObject AlterNote([HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")] Protocol.HiXObjectReference prescription, System.String note, Protocol.ServiceViewOptions options)
		{
			var info = new ActionInfo(@"AlterNote", @"http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/AlterNote", @"http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/AlterNoteResponse", new ActionParameterInfo[] {
				new ActionParameterInfo(@"prescription", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), prescription),
				new ActionParameterInfo(@"note", typeof(System.String), note),
				new ActionParameterInfo(@"options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)
			}, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), null);
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject) _workFunc(info);
		}

		/// <summary>
		/// Takes the same arguments and even the same parameter name, dosageAmount, as
		/// AlterDosageAmount; only the ActionInfo name and URIs differ, and those strings alone
		/// tell the executor which operation to run.
		/// </summary>
		public Protocol.ExchangeObject AlterParameterDosageAmount([HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")] Protocol.HiXObjectReference prescription, System.Double dosageAmount, Protocol.ServiceViewOptions options)
		{
			var info = new ActionInfo(@"AlterParameterDosageAmount", @"http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/AlterParameterDosageAmount", @"http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/AlterParameterDosageAmountResponse", new ActionParameterInfo[] {
				new ActionParameterInfo(@"prescription", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), prescription),
				new ActionParameterInfo(@"dosageAmount", typeof(System.Double), dosageAmount),
				new ActionParameterInfo(@"options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)
			}, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), null);
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject) _workFunc(info);
		}

		/// <summary>
		/// Takes two references, the draft and a warning reference tagged "MEDICAT_WAARSMODRFT",
		/// plus the handling text, giving four entries in declaration order.
		/// </summary>
		public Protocol.ExchangeObject SetWarningHandlingText([HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")] Protocol.HiXObjectReference prescription, [HiXClassId(ClassId = "MEDICAT_WAARSMODRFT")] Protocol.HiXObjectReference warningDraft, System.String handlingText, Protocol.ServiceViewOptions options)
		{
			var info = new ActionInfo(@"SetWarningHandlingText", @"http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/SetWarningHandlingText", @"http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/SetWarningHandlingTextResponse", new ActionParameterInfo[] {
				new ActionParameterInfo(@"prescription", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), prescription),
				new ActionParameterInfo(@"warningDraft", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), warningDraft),
				new ActionParameterInfo(@"handlingText", typeof(System.String), handlingText),
				new ActionParameterInfo(@"options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)
			}, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), null);
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject) _workFunc(info);
		}

		/// <summary>
		/// The indication is passed as a reference tagged "ZINDEX_132", whereas
		/// AlterExpensiveMedicineCustomIndication below takes free text.
		/// </summary>
		public Protocol.ExchangeObject AlterSupplementalProductIndication([HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")] Protocol.HiXObjectReference prescription, [HiXClassId(ClassId = "ZINDEX_132")] Protocol.HiXObjectReference supplementalProductIndication, Protocol.ServiceViewOptions options)
		{
			var info = new ActionInfo(@"AlterSupplementalProductIndication", @"http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/AlterSupplementalProductIndication", @"http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/AlterSupplementalProductIndicationResponse", new ActionParameterInfo[] {
				new ActionParameterInfo(@"prescription", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), prescription),
				new ActionParameterInfo(@"supplementalProductIndication", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), supplementalProductIndication),
				new ActionParameterInfo(@"options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)
			}, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), null);
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject) _workFunc(info);
		}

		/// <summary>
		/// Free-text variant: the indication arrives as a String rather than a reference, so no
		/// class id attribute applies to it.
		/// </summary>
		public Protocol.ExchangeObject AlterExpensiveMedicineCustomIndication([HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")] Protocol.HiXObjectReference prescription, System.String expensiveMedicineCustomIndication, Protocol.ServiceViewOptions options)
		{
			var info = new ActionInfo(@"AlterExpensiveMedicineCustomIndication", @"http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/AlterExpensiveMedicineCustomIndication", @"http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/AlterExpensiveMedicineCustomIndicationResponse", new ActionParameterInfo[] {
				new ActionParameterInfo(@"prescription", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), prescription),
				new ActionParameterInfo(@"expensiveMedicineCustomIndication", typeof(System.String), expensiveMedicineCustomIndication),
				new ActionParameterInfo(@"options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)
			}, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), null);
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject) _workFunc(info);
		}

		/// <summary>
		/// Sets a reference tagged "EPISODE_DBCPER" on the draft. GetDbcsForPrescriptionDraft takes
		/// the same draft reference and returns a collection.
		/// </summary>
		public Protocol.ExchangeObject AlterDbc([HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")] Protocol.HiXObjectReference prescription, [HiXClassId(ClassId = "EPISODE_DBCPER")] Protocol.HiXObjectReference dbc, Protocol.ServiceViewOptions options)
		{
			var info = new ActionInfo(@"AlterDbc", @"http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/AlterDbc", @"http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/AlterDbcResponse", new ActionParameterInfo[] {
				new ActionParameterInfo(@"prescription", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), prescription),
				new ActionParameterInfo(@"dbc", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), dbc),
				new ActionParameterInfo(@"options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)
			}, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), null);
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject) _workFunc(info);
		}

		/// <summary>
		/// The only method here without a draft reference, taking just a template and options. It
		/// also applies HiXClassId through its constructor argument ("MEDICAT_SJABLOON") rather
		/// than the ClassId named property used elsewhere.
		/// </summary>
		public Protocol.ExchangeObject AddPrescriptionDraftFromTemplate([HiXClassId("MEDICAT_SJABLOON")] Protocol.HiXObjectReference template, Protocol.ServiceViewOptions options)
		{
			var info = new ActionInfo(@"AddPrescriptionDraftFromTemplate", @"http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/AddPrescriptionDraftFromTemplate", @"http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/AddPrescriptionDraftFromTemplateResponse", new ActionParameterInfo[] {
				new ActionParameterInfo(@"template", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), template),
				new ActionParameterInfo(@"options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)
			}, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), null);
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject) _workFunc(info);
		}

		/// <summary>
		/// Takes only the draft reference and view options; the delegate's result is returned as a
		/// single ExchangeObject.
		/// </summary>
		public Protocol.ExchangeObject AddPrescriptionFromPrescriptionDraft([HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")] Protocol.HiXObjectReference prescription, Protocol.ServiceViewOptions options)
		{
			var info = new ActionInfo(@"AddPrescriptionFromPrescriptionDraft", @"http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/AddPrescriptionFromPrescriptionDraft", @"http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/AddPrescriptionFromPrescriptionDraftResponse", new ActionParameterInfo[] {
				new ActionParameterInfo(@"prescription", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), prescription),
				new ActionParameterInfo(@"options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)
			}, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), null);
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject) _workFunc(info);
		}

		/// <summary>
		/// Query-style methods take ServiceQueryOptions instead of ServiceViewOptions and expect an
		/// ExchangeCollection. The result type given to ActionInfo and the cast below both change
		/// accordingly, and the two must stay in step or the cast fails.
		/// </summary>
		public Protocol.ExchangeCollection GetSupplementalProductIndicationsForPrescriptionDraft([HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")] Protocol.HiXObjectReference prescription, Protocol.ServiceQueryOptions options)
		{
			var info = new ActionInfo(@"GetSupplementalProductIndicationsForPrescriptionDraft", @"http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/GetSupplementalProductIndicationsForPrescriptionDraft", @"http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/GetSupplementalProductIndicationsForPrescriptionDraftResponse", new ActionParameterInfo[] {
				new ActionParameterInfo(@"prescription", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), prescription),
				new ActionParameterInfo(@"options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)
			}, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), null);
			// Casts to ExchangeCollection, matching the result type declared in the ActionInfo
			// above.
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection) _workFunc(info);
		}

		public Protocol.ExchangeCollection GetDbcsForPrescriptionDraft([HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")] Protocol.HiXObjectReference prescription, Protocol.ServiceQueryOptions options)
		{
			// Same query pattern as the supplemental-indication lookup, differing only in the
			// action name and URIs.
			var info = new ActionInfo(@"GetDbcsForPrescriptionDraft", @"http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/GetDbcsForPrescriptionDraft", @"http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/GetDbcsForPrescriptionDraftResponse", new ActionParameterInfo[] {
				new ActionParameterInfo(@"prescription", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), prescription),
				new ActionParameterInfo(@"options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)
			}, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), null);
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection) _workFunc(info);
		}

		/// <summary>
		/// Takes a reference tagged "MEDICAT_RECDEEL" rather than the draft tag used by the alter
		/// methods, and returns a single ExchangeObject.
		/// </summary>
		public Protocol.ExchangeObject EditPrescription([HiXClassId(ClassId = "MEDICAT_RECDEEL")] Protocol.HiXObjectReference prescription, Protocol.ServiceViewOptions options)
		{
			var info = new ActionInfo(@"EditPrescription", @"http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/EditPrescription", @"http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/EditPrescriptionResponse", new ActionParameterInfo[] {
				new ActionParameterInfo(@"prescription", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), prescription),
				new ActionParameterInfo(@"options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)
			}, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), null);
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject) _workFunc(info);
		}

		/// <summary>
		/// Same inputs, tag and result type as EditPrescription; only the action name and URIs
		/// distinguish the two calls.
		/// </summary>
		public Protocol.ExchangeObject CorrectPrescription([HiXClassId(ClassId = "MEDICAT_RECDEEL")] Protocol.HiXObjectReference prescription, Protocol.ServiceViewOptions options)
		{
			var info = new ActionInfo(@"CorrectPrescription", @"http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/CorrectPrescription", @"http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/CorrectPrescriptionResponse", new ActionParameterInfo[] {
				new ActionParameterInfo(@"prescription", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), prescription),
				new ActionParameterInfo(@"options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)
			}, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), null);
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject) _workFunc(info);
		}

		/// <summary>
		/// Query over the draft reference with ServiceQueryOptions, returning an
		/// ExchangeCollection; AlterRequestingPhysician below takes a separate physician reference.
		/// </summary>
		public Protocol.ExchangeCollection GetPhysiciansForPrescriptionDraft([HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")] Protocol.HiXObjectReference prescription, Protocol.ServiceQueryOptions options)
		{
			var info = new ActionInfo(@"GetPhysiciansForPrescriptionDraft", @"http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/GetPhysiciansForPrescriptionDraft", @"http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/GetPhysiciansForPrescriptionDraftResponse", new ActionParameterInfo[] {
				new ActionParameterInfo(@"prescription", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), prescription),
				new ActionParameterInfo(@"options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)
			}, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), null);
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection) _workFunc(info);
		}

		/// <summary>
		/// The second reference is tagged "CSZISLIB_ARTS"; both references are recorded with the
		/// same declared type, HiXObjectReference, so only the entry names tell them apart.
		/// </summary>
		public Protocol.ExchangeObject AlterRequestingPhysician([HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")] Protocol.HiXObjectReference prescription, [HiXClassId(ClassId = "CSZISLIB_ARTS")] Protocol.HiXObjectReference requestingPhysician, Protocol.ServiceViewOptions options)
		{
			var info = new ActionInfo(@"AlterRequestingPhysician", @"http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/AlterRequestingPhysician", @"http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/AlterRequestingPhysicianResponse", new ActionParameterInfo[] {
				new ActionParameterInfo(@"prescription", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), prescription),
				new ActionParameterInfo(@"requestingPhysician", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), requestingPhysician),
				new ActionParameterInfo(@"options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)
			}, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), null);
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject) _workFunc(info);
		}

		/// <summary>
		/// Takes two references, the draft and one tagged "MEDICAT_PRSACTDRFT", plus an
		/// ElementValue that is recorded with typeof(ElementValue) and not one of the Protocol
		/// types, then options last.
		/// </summary>
		public Protocol.ExchangeObject AlterPrescribeActionValue([HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")] Protocol.HiXObjectReference prescription, [HiXClassId(ClassId = "MEDICAT_PRSACTDRFT")] Protocol.HiXObjectReference prescribeAction, ElementValue elementValue, Protocol.ServiceViewOptions options)
		{
			var info = new ActionInfo(@"AlterPrescribeActionValue", @"http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/AlterPrescribeActionValue", @"http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/AlterPrescribeActionValueResponse", new ActionParameterInfo[] {
				new ActionParameterInfo(@"prescription", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), prescription),
				new ActionParameterInfo(@"prescribeAction", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), prescribeAction),
				new ActionParameterInfo(@"elementValue", typeof(ElementValue), elementValue),
				new ActionParameterInfo(@"options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)
			}, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), null);
			// Like every method in this class, this call is synchronous and blocks until _workFunc
			// returns its result.
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject) _workFunc(info);
		}
	}
}
