/*
 * Gives callers an asynchronous client for the administer-action draft operations, with no
 * transport code of its own. Each method packs five things into an ActionInfo: its own name, a
 * request action string, a response action string, a typed list of its arguments and its result
 * type. It then awaits the async delegate handed in at construction and casts the returned object
 * to the declared result type. The proxy holds no state beyond the two delegates set once in the
 * constructor, so its calls need no ordering. Sending the request and producing the reply are left
 * entirely to that delegate. Instances come from NewProxy, which NewProxyDelegate exposes as a
 * CreateServiceProxyDelegate.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
	/// <summary>
	/// Client proxy for IAdministerActionDraftService; every method builds an ActionInfo and hands it to the supplied transport.
	/// </summary>
	public sealed class IAdministerActionDraftServiceAsyncProxy : ZenreNor.PlatformServices.Medication.Contracts.IAdministerActionDraftServiceAsync, IServiceProxy
	{
		/// <summary>
		/// Delegate pair supplied by whoever creates the proxy; both fields are readonly, so the
		/// transport is fixed for the proxy's lifetime.
		/// </summary>
		private readonly Func<ActionInfo, object> _workFunc;
		/// <summary>
		/// Every operation below awaits this delegate with its ActionInfo. The Task must complete
		/// with an instance of that operation's declared result type, or null where the result is a
		/// reference type.
		/// </summary>
		private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

		/// <summary>
		/// Exposes NewProxy as a CreateServiceProxyDelegate.
		/// </summary>
		public static CreateServiceProxyDelegate NewProxyDelegate() => NewProxy;

		/// <summary>
		/// Factory with the shape CreateServiceProxyDelegate expects; it returns the proxy typed as
		/// IServiceProxy, so code holding only the delegate can build one without referencing this
		/// class.
		/// </summary>
		public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			return new IAdministerActionDraftServiceAsyncProxy(workFunc, workAsyncFunc);
		}

		/// <summary>
		/// Stores both delegates exactly as given. Nothing checks them for null, so a null
		/// workAsyncFunc only fails later, with a NullReferenceException, on the first operation
		/// call.
		/// </summary>
		public IAdministerActionDraftServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			_workFunc = workFunc;
			_workAsyncFunc = workAsyncFunc;
		}

		/// <summary>
		/// Fetches one draft by reference. The first ActionInfo argument is the C# method name with
		/// its Async suffix. The next two are contract action strings that drop the suffix, the
		/// second with Response appended for the reply. The parameters and the result type follow.
		/// </summary>
		public async Task<ExchangeObject> GetAdministerActionDraftByIdAsync(HiXObjectReference administerActionDraft, ServiceViewOptions options)
		{
			// Each ActionParameterInfo records the parameter name, its declared type via typeof
			// and the value, in signature order. Using typeof rather than the value's runtime type
			// keeps the type known even when the value is null. The trailing null pairs with a
			// reference-type result; the bool operations in the administration proxy pass false
			// there instead.
			ActionInfo actionInfo = new ActionInfo("GetAdministerActionDraftByIdAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministerActionDraftService/GetAdministerActionDraftById",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministerActionDraftService/GetAdministerActionDraftByIdResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("administerActionDraft", typeof(HiXObjectReference), administerActionDraft), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			// ConfigureAwait(false) lets the continuation run without returning to the caller's
			// synchronization context, which avoids deadlocks when a caller blocks on the task.
			// The cast lets null through but throws InvalidCastException if the delegate returns
			// any other type.
			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Scan-driven way of starting a draft. Besides the prescription and dosage-on-time
		/// references it carries two plain strings, the batch number and the barcode parse
		/// description. Both are declared as typeof(string), so a null string still arrives with
		/// its type.
		/// </summary>
		public async Task<ExchangeObject> AddAndPrepareScannedStartAdministerActionDraftAsync(HiXObjectReference prescription, HiXObjectReference dosageOnTimeId, string batchNumber, string barcodeParseResultDescription, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("AddAndPrepareScannedStartAdministerActionDraftAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministerActionDraftService/AddAndPrepareScannedStartAdministerActionDraft",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministerActionDraftService/AddAndPrepareScannedStartAdministerActionDraftResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("prescription", typeof(HiXObjectReference), prescription), new ActionParameterInfo("dosageOnTimeId", typeof(HiXObjectReference), dosageOnTimeId), new ActionParameterInfo("batchNumber", typeof(string), batchNumber), new ActionParameterInfo("barcodeParseResultDescription", typeof(string), barcodeParseResultDescription), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Starting a draft without a scan takes an actionModel reference in place of the two
		/// strings. The next six methods (Repeat, Stop, Pause, Resume, Rate, Bolus) share this
		/// exact four-parameter signature. Only the method name and the two action strings tell
		/// them apart, so those three strings must be kept consistent with each other.
		/// </summary>
		public async Task<ExchangeObject> AddAndPrepareStartAdministerActionDraftAsync(HiXObjectReference prescription, HiXObjectReference dosageOnTimeId, HiXObjectReference actionModel, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("AddAndPrepareStartAdministerActionDraftAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministerActionDraftService/AddAndPrepareStartAdministerActionDraft",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministerActionDraftService/AddAndPrepareStartAdministerActionDraftResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("prescription", typeof(HiXObjectReference), prescription), new ActionParameterInfo("dosageOnTimeId", typeof(HiXObjectReference), dosageOnTimeId), new ActionParameterInfo("actionModel", typeof(HiXObjectReference), actionModel), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Repeat variant; parameter names and order match Start, so its ActionInfo differs from
		/// Start's only in its three strings.
		/// </summary>
		public async Task<ExchangeObject> AddAndPrepareRepeatAdministerActionDraftAsync(HiXObjectReference prescription, HiXObjectReference dosageOnTimeId, HiXObjectReference actionModel, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("AddAndPrepareRepeatAdministerActionDraftAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministerActionDraftService/AddAndPrepareRepeatAdministerActionDraft",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministerActionDraftService/AddAndPrepareRepeatAdministerActionDraftResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("prescription", typeof(HiXObjectReference), prescription), new ActionParameterInfo("dosageOnTimeId", typeof(HiXObjectReference), dosageOnTimeId), new ActionParameterInfo("actionModel", typeof(HiXObjectReference), actionModel), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Stop variant of the shared shape; as in all of them, the name string keeps the Async
		/// suffix while both action strings omit it.
		/// </summary>
		public async Task<ExchangeObject> AddAndPrepareStopAdministerActionDraftAsync(HiXObjectReference prescription, HiXObjectReference dosageOnTimeId, HiXObjectReference actionModel, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("AddAndPrepareStopAdministerActionDraftAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministerActionDraftService/AddAndPrepareStopAdministerActionDraft",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministerActionDraftService/AddAndPrepareStopAdministerActionDraftResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("prescription", typeof(HiXObjectReference), prescription), new ActionParameterInfo("dosageOnTimeId", typeof(HiXObjectReference), dosageOnTimeId), new ActionParameterInfo("actionModel", typeof(HiXObjectReference), actionModel), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Pause variant. No argument is validated here, so a null prescription or actionModel is
		/// packed as-is and any rejection has to come from the delegate.
		/// </summary>
		public async Task<ExchangeObject> AddAndPreparePauseAdministerActionDraftAsync(HiXObjectReference prescription, HiXObjectReference dosageOnTimeId, HiXObjectReference actionModel, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("AddAndPreparePauseAdministerActionDraftAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministerActionDraftService/AddAndPreparePauseAdministerActionDraft",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministerActionDraftService/AddAndPreparePauseAdministerActionDraftResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("prescription", typeof(HiXObjectReference), prescription), new ActionParameterInfo("dosageOnTimeId", typeof(HiXObjectReference), dosageOnTimeId), new ActionParameterInfo("actionModel", typeof(HiXObjectReference), actionModel), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeObject> AddAndPrepareResumeAdministerActionDraftAsync(HiXObjectReference prescription, HiXObjectReference dosageOnTimeId, HiXObjectReference actionModel, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("AddAndPrepareResumeAdministerActionDraftAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministerActionDraftService/AddAndPrepareResumeAdministerActionDraft",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministerActionDraftService/AddAndPrepareResumeAdministerActionDraftResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("prescription", typeof(HiXObjectReference), prescription), new ActionParameterInfo("dosageOnTimeId", typeof(HiXObjectReference), dosageOnTimeId), new ActionParameterInfo("actionModel", typeof(HiXObjectReference), actionModel), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Rate variant; despite the name, no numeric rate travels through this proxy, only the
		/// three references and the options.
		/// </summary>
		public async Task<ExchangeObject> AddAndPrepareRateAdministerActionDraftAsync(HiXObjectReference prescription, HiXObjectReference dosageOnTimeId, HiXObjectReference actionModel, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("AddAndPrepareRateAdministerActionDraftAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministerActionDraftService/AddAndPrepareRateAdministerActionDraft",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministerActionDraftService/AddAndPrepareRateAdministerActionDraftResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("prescription", typeof(HiXObjectReference), prescription), new ActionParameterInfo("dosageOnTimeId", typeof(HiXObjectReference), dosageOnTimeId), new ActionParameterInfo("actionModel", typeof(HiXObjectReference), actionModel), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Bolus variant, the last of the seven methods sharing the prescription, dosageOnTimeId,
		/// actionModel, options signature.
		/// </summary>
		public async Task<ExchangeObject> AddAndPrepareBolusAdministerActionDraftAsync(HiXObjectReference prescription, HiXObjectReference dosageOnTimeId, HiXObjectReference actionModel, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("AddAndPrepareBolusAdministerActionDraftAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministerActionDraftService/AddAndPrepareBolusAdministerActionDraft",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministerActionDraftService/AddAndPrepareBolusAdministerActionDraftResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("prescription", typeof(HiXObjectReference), prescription), new ActionParameterInfo("dosageOnTimeId", typeof(HiXObjectReference), dosageOnTimeId), new ActionParameterInfo("actionModel", typeof(HiXObjectReference), actionModel), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Correction starts from an existing administerAction reference rather than a draft or
		/// dosage-on-time reference. The prescription comes second, and that order is kept in the
		/// parameter array.
		/// </summary>
		public async Task<ExchangeObject> GetAndPrepareCorrectAdministerActionDraftAsync(HiXObjectReference administerAction, HiXObjectReference prescription, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetAndPrepareCorrectAdministerActionDraftAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministerActionDraftService/GetAndPrepareCorrectAdministerActionDraft",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministerActionDraftService/GetAndPrepareCorrectAdministerActionDraftResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("administerAction", typeof(HiXObjectReference), administerAction), new ActionParameterInfo("prescription", typeof(HiXObjectReference), prescription), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Sends a single ElementValue for the draft; its entry is declared as typeof(ElementValue)
		/// whatever runtime type the value has.
		/// </summary>
		public async Task<ExchangeObject> UpdateAdministerActionDraftAsync(HiXObjectReference administerActionDraft, ElementValue value, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("UpdateAdministerActionDraftAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministerActionDraftService/UpdateAdministerActionDraft",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministerActionDraftService/UpdateAdministerActionDraftResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("administerActionDraft", typeof(HiXObjectReference), administerActionDraft), new ActionParameterInfo("value", typeof(ElementValue), value), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// First of three operations returning ExchangeObjectWithStatus&lt;PostStatus&gt;. The
		/// closed generic type is what goes into the ActionInfo as the expected result, so the
		/// delegate has to produce that exact constructed type for the cast to succeed.
		/// </summary>
		public async Task<ExchangeObjectWithStatus<PostStatus>> ValidateAdministerActionDraftAsync(HiXObjectReference administerActionDraft, string batchNumber, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("ValidateAdministerActionDraftAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministerActionDraftService/ValidateAdministerActionDraft",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministerActionDraftService/ValidateAdministerActionDraftResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("administerActionDraft", typeof(HiXObjectReference), administerActionDraft), new ActionParameterInfo("batchNumber", typeof(string), batchNumber), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObjectWithStatus<PostStatus>), null);

			// A status wrapper with a different type argument is a different type, so the cast
			// throws InvalidCastException on it.
			return (ExchangeObjectWithStatus<PostStatus>) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Same draft, batchNumber and options arguments as validation, under the
		/// approve-and-finalize action strings.
		/// </summary>
		public async Task<ExchangeObjectWithStatus<PostStatus>> ApproveAndFinalizeAdministerActionDraftAsync(HiXObjectReference administerActionDraft, string batchNumber, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("ApproveAndFinalizeAdministerActionDraftAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministerActionDraftService/ApproveAndFinalizeAdministerActionDraft",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministerActionDraftService/ApproveAndFinalizeAdministerActionDraftResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("administerActionDraft", typeof(HiXObjectReference), administerActionDraft), new ActionParameterInfo("batchNumber", typeof(string), batchNumber), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObjectWithStatus<PostStatus>), null);

			return (ExchangeObjectWithStatus<PostStatus>) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Same three-argument shape again, under the administer-and-finalize action strings; the
		/// result is the status wrapper, not a plain ExchangeObject.
		/// </summary>
		public async Task<ExchangeObjectWithStatus<PostStatus>> AdministerAndFinalizeAdministerActionDraftAsync(HiXObjectReference administerActionDraft, string batchNumber, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("AdministerAndFinalizeAdministerActionDraftAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministerActionDraftService/AdministerAndFinalizeAdministerActionDraft",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministerActionDraftService/AdministerAndFinalizeAdministerActionDraftResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("administerActionDraft", typeof(HiXObjectReference), administerActionDraft), new ActionParameterInfo("batchNumber", typeof(string), batchNumber), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObjectWithStatus<PostStatus>), null);

			return (ExchangeObjectWithStatus<PostStatus>) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Approve on its own takes no batch number and returns a plain ExchangeObject, unlike
		/// ApproveAndFinalizeAdministerActionDraftAsync.
		/// </summary>
		public async Task<ExchangeObject> ApproveAdministerActionDraftAsync(HiXObjectReference administerActionDraft, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("ApproveAdministerActionDraftAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministerActionDraftService/ApproveAdministerActionDraft",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministerActionDraftService/ApproveAdministerActionDraftResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("administerActionDraft", typeof(HiXObjectReference), administerActionDraft), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Shares its C# name with an operation of the administration proxy. The two are told apart
		/// only by the contract name inside the action strings and by the first parameter name,
		/// administerActionDraft here.
		/// </summary>
		public async Task<ExchangeObject> AddAdministrationNoteAsync(HiXObjectReference administerActionDraft, string note, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("AddAdministrationNoteAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministerActionDraftService/AddAdministrationNote",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministerActionDraftService/AddAdministrationNoteResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("administerActionDraft", typeof(HiXObjectReference), administerActionDraft), new ActionParameterInfo("note", typeof(string), note), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}
	}
}
