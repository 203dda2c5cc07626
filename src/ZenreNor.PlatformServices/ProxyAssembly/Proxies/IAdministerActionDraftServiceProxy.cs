using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
	/// <summary>
	/// CA1506 is the class-coupling rule. The justification covers the many contract types this
	/// proxy touches, and removing the attribute brings the analyser warning back for this class.
	/// </summary>
	[SuppressMessage("Microsoft.Maintainability", "CA1506", Justification="Auto-generated file contains many classes.")]
	public sealed class IAdministerActionDraftServiceProxy : IAdministerActionDraftService, IServiceProxy
	{
		/// <returns>The delegate that instantiates this service proxy.</returns>
		public static CreateServiceProxyDelegate NewProxyDelegate()
		{
			// This is a method group conversion, so NewProxy must keep a signature that matches
			// CreateServiceProxyDelegate. Changing its parameters or return type stops this line
			// compiling.
			return NewProxy;
		}

		/// <summary>
		/// Every call in this class goes through this synchronous delegate, one ActionInfo in and
		/// one object out.
		/// </summary>
		private readonly Func<ActionInfo, object> _workFunc;
		private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

		/// <summary>This constructor is used to create an instance of this type.</summary>
		/// <param name="workFunc">The delegate to be used to communicate with the web service.</param>
		/// <param name="workAsyncFunc">The delegate to be used to communicate asynchronously with the web service.</param>
		/// <returns>A new instance that can be used to operate services in the same assembly.</returns>
		public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			// The factory adds nothing to the constructor; it exists so that NewProxyDelegate can
			// hand it out as a delegate.
			return new IAdministerActionDraftServiceProxy(workFunc, workAsyncFunc);
		}

		/// <summary>This constructor is used by <see cref="NewProxy" />.</summary>
		/// <param name="workFunc">The delegate used to communicate synchronously with the web service.</param>
		/// <param name="workAsyncFunc">The delegate used to communicate asynchronously with the web service.</param>
		public IAdministerActionDraftServiceProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			// The two delegates are the proxy's only state, so transport, error handling and
			// threading all come from whoever supplies them. They are stored exactly as given.
			_workFunc = workFunc;
			_workAsyncFunc = workAsyncFunc;
		}
		/// <summary>Gets an administer action draft with the given object reference and returns a view on that instance.</summary>
		/// <param name="administerActionDraft">The object reference to an administer action draft.</param>
		/// <param name="options">The options defining the view one wants to retrieve. Larger views may require more resources (load, performance...). Please only retrieve neccessary information.</param>
		/// <returns>The exchange object containing the administer action draft data.</returns>
		public ExchangeObject GetAdministerActionDraftById([HiXClassId("MEDICAT_ADMACTDRFT")]HiXObjectReference administerActionDraft, ServiceViewOptions options)
		{
			// ActionInfo receives the operation name, the request action URI and the reply action
			// URI, which is the request URI with "Response" appended. It also receives the
			// parameters in signature order and the expected return type. For example, this call
			// expects a reply action ending in GetAdministerActionDraftByIdResponse. Each
			// parameter is sent with its declared type given apart from its value, so a null
			// reference still goes out typed as HiXObjectReference. Parameter names are string
			// literals, so renaming a C# parameter does not change what is sent; the strings must
			// be kept in step with the contract by hand.
			var action = new ActionInfo("GetAdministerActionDraftById", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdministerActionDraftService/GetAdministerActionDraftById", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdministerActionDraftService/GetAdministerActionDraftByIdResponse", new[] { new ActionParameterInfo("administerActionDraft", typeof(HiXObjectReference), administerActionDraft), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
			// There is no try/catch, so whatever _workFunc throws reaches the caller unchanged.
			// The call blocks until the delegate returns.
			return (ExchangeObject) _workFunc(action);
		}
		/// <summary>Creates a start administer action draft based on a scanned prescription that will be validated, without saving it on the server (unvalidated draft). [params.queriedClassId:MEDICAT_RECDEEL, params:dosageOnTimeId.queriedClassId:MEDICAT_DOSISOPTIJD]</summary>
		/// <param name="prescription">The medication prescription (MEDICAT_RECDEEL) to be administered.</param>
		/// <param name="dosageOnTimeId">The ID of the dosage at which the medication is administered (MEDICAT_DOSISOPTIJD).</param>
		/// <param name="batchNumber">The batch number of the scanned medication.</param>
		/// <param name="barcodeParseResultDescription">The description of the scanned barcode (for logging purposes only).</param>
		/// <param name="options">The options defining the view one wants to retrieve. Larger views may require more resources (load, performance...). Please only retrieve neccessary information.</param>
		/// <returns>The exchange object containing the unvalidated draft.</returns>
		public ExchangeObject AddAndPrepareScannedStartAdministerActionDraft([HiXClassId("MEDICAT_RECDEEL")]HiXObjectReference prescription, [HiXClassId("MEDICAT_DOSISOPTIJD"), HiXParameter(true)]HiXObjectReference dosageOnTimeId, string batchNumber, string barcodeParseResultDescription, ServiceViewOptions options)
		{
			// Unlike the other AddAndPrepare calls, the scanned start sends a batch number and a
			// barcode description in place of an action model. Both strings go out as given, null
			// and empty included.
			var action = new ActionInfo("AddAndPrepareScannedStartAdministerActionDraft", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdministerActionDraftService/AddAndPrepareScannedStartAdministerActionDraft", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdministerActionDraftService/AddAndPrepareScannedStartAdministerActionDraftResponse", new[] { new ActionParameterInfo("prescription", typeof(HiXObjectReference), prescription), new ActionParameterInfo("dosageOnTimeId", typeof(HiXObjectReference), dosageOnTimeId), new ActionParameterInfo("batchNumber", typeof(string), batchNumber), new ActionParameterInfo("barcodeParseResultDescription", typeof(string), barcodeParseResultDescription), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
			// Blocks until the delegate returns; the result must be an ExchangeObject or null, or
			// the cast throws.
			return (ExchangeObject) _workFunc(action);
		}
		/// <summary>Creates an start administer action draft that will be validated, without saving it on the server (unvalidated draft). If the administerAction parameter is not null, this administer action is being started from.</summary>
		/// <param name="prescription">The medication prescription (MEDICAT_RECDEEL) to be administered.</param>
		/// <param name="dosageOnTimeId">The ID of the dosage at which the medication is administered (MEDICAT_DOSISOPTIJD).</param>
		/// <param name="actionModel">Construction model for the administer action (MEDICAT_INFPRSACT/MEDICAT_INFADMACT), containing additional information required for validation and storage.</param>
		/// <param name="options">The options defining the view one wants to retrieve. Larger views may require more resources (load, performance...). Please only retrieve neccessary information.</param>
		/// <returns>The exchange object containing the unvalidated draft.</returns>
		public ExchangeObject AddAndPrepareStartAdministerActionDraft([HiXClassId("MEDICAT_RECDEEL")]HiXObjectReference prescription, [HiXClassId("MEDICAT_DOSISOPTIJD"), HiXParameter(true)]HiXObjectReference dosageOnTimeId, [HiXClassId("MEDICAT_INFPRSACT"), HiXClassId("MEDICAT_INFADMACT"), HiXParameter(true)]HiXObjectReference actionModel, ServiceViewOptions options)
		{
			// The AddAndPrepare methods for start, repeat, stop, pause, resume, rate and bolus
			// send identical parameter lists in the same order. The kind of draft is carried only
			// by the operation name and the two URIs built from it, so each name must match its
			// method.
			var action = new ActionInfo("AddAndPrepareStartAdministerActionDraft", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdministerActionDraftService/AddAndPrepareStartAdministerActionDraft", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdministerActionDraftService/AddAndPrepareStartAdministerActionDraftResponse", new[] { new ActionParameterInfo("prescription", typeof(HiXObjectReference), prescription), new ActionParameterInfo("dosageOnTimeId", typeof(HiXObjectReference), dosageOnTimeId), new ActionParameterInfo("actionModel", typeof(HiXObjectReference), actionModel), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
			return (ExchangeObject) _workFunc(action);
		}
		/// <summary>Creates a repeat administer action draft, that will be validated on save, without saving it on the server (unvalidated draft).</summary>
		/// <param name="prescription">The medication prescription (MEDICAT_RECDEEL) to be administered.</param>
		/// <param name="dosageOnTimeId">The ID of the dosage at which the medication is administered (MEDICAT_DOSISOPTIJD).</param>
		/// <param name="actionModel">Construction model for the administer action (MEDICAT_INFPRSACT/MEDICAT_INFADMACT), containing additional information required for validation and storage.</param>
		/// <param name="options">The options defining the view one wants to retrieve. Larger views may require more resources (load, performance...). Please only retrieve neccessary information.</param>
		/// <returns>The exchange object containing the unvalidated draft.</returns>
		public ExchangeObject AddAndPrepareRepeatAdministerActionDraft([HiXClassId("MEDICAT_RECDEEL")]HiXObjectReference prescription, [HiXClassId("MEDICAT_DOSISOPTIJD"), HiXParameter(true)]HiXObjectReference dosageOnTimeId, [HiXClassId("MEDICAT_INFPRSACT"), HiXClassId("MEDICAT_INFADMACT"), HiXParameter(true)]HiXObjectReference actionModel, ServiceViewOptions options)
		{
			// The payload matches the other AddAndPrepare calls field for field; only the
			// operation name marks this draft as a repeat.
			var action = new ActionInfo("AddAndPrepareRepeatAdministerActionDraft", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdministerActionDraftService/AddAndPrepareRepeatAdministerActionDraft", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdministerActionDraftService/AddAndPrepareRepeatAdministerActionDraftResponse", new[] { new ActionParameterInfo("prescription", typeof(HiXObjectReference), prescription), new ActionParameterInfo("dosageOnTimeId", typeof(HiXObjectReference), dosageOnTimeId), new ActionParameterInfo("actionModel", typeof(HiXObjectReference), actionModel), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
			// Blocks until the delegate returns, like every call here.
			return (ExchangeObject) _workFunc(action);
		}
		/// <summary>Creates a stop administer action draft that will be validated, without saving it on the server (unvalidated draft).</summary>
		/// <param name="prescription">The medication prescription (MEDICAT_RECDEEL) to be administered.</param>
		/// <param name="dosageOnTimeId">The ID of the dosage at which the medication is administered (MEDICAT_DOSISOPTIJD).</param>
		/// <param name="actionModel">Construction model for the administer action (MEDICAT_INFPRSACT/MEDICAT_INFADMACT), containing additional information required for validation and storage.</param>
		/// <param name="options">The options defining the view one wants to retrieve. Larger views may require more resources (load, performance...). Please only retrieve neccessary information.</param>
		/// <returns>The exchange object containing the unvalidated draft.</returns>
		public ExchangeObject AddAndPrepareStopAdministerActionDraft([HiXClassId("MEDICAT_RECDEEL")]HiXObjectReference prescription, [HiXClassId("MEDICAT_DOSISOPTIJD"), HiXParameter(true)]HiXObjectReference dosageOnTimeId, [HiXClassId("MEDICAT_INFPRSACT"), HiXClassId("MEDICAT_INFADMACT"), HiXParameter(true)]HiXObjectReference actionModel, ServiceViewOptions options)
		{
			// The payload is identical to start, repeat and the rest; the operation name alone
			// makes this a stop draft.
			var action = new ActionInfo("AddAndPrepareStopAdministerActionDraft", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdministerActionDraftService/AddAndPrepareStopAdministerActionDraft", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdministerActionDraftService/AddAndPrepareStopAdministerActionDraftResponse", new[] { new ActionParameterInfo("prescription", typeof(HiXObjectReference), prescription), new ActionParameterInfo("dosageOnTimeId", typeof(HiXObjectReference), dosageOnTimeId), new ActionParameterInfo("actionModel", typeof(HiXObjectReference), actionModel), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
			return (ExchangeObject) _workFunc(action);
		}
		/// <summary>Creates a pause administer action draft that will be validated, without saving it on the server (unvalidated draft).</summary>
		/// <param name="prescription">The medication prescription (MEDICAT_RECDEEL) to be administered.</param>
		/// <param name="dosageOnTimeId">The ID of the dosage at which the medication is administered (MEDICAT_DOSISOPTIJD).</param>
		/// <param name="actionModel">Construction model for the administer action (MEDICAT_INFPRSACT/MEDICAT_INFADMACT), containing additional information required for validation and storage.</param>
		/// <param name="options">The options defining the view one wants to retrieve. Larger views may require more resources (load, performance...). Please only retrieve neccessary information.</param>
		/// <returns>The exchange object containing the unvalidated draft.</returns>
		public ExchangeObject AddAndPreparePauseAdministerActionDraft([HiXClassId("MEDICAT_RECDEEL")]HiXObjectReference prescription, [HiXClassId("MEDICAT_DOSISOPTIJD"), HiXParameter(true)]HiXObjectReference dosageOnTimeId, [HiXClassId("MEDICAT_INFPRSACT"), HiXClassId("MEDICAT_INFADMACT"), HiXParameter(true)]HiXObjectReference actionModel, ServiceViewOptions options)
		{
			// The payload is identical to the other AddAndPrepare calls; the operation name alone
			// makes this a pause draft.
			var action = new ActionInfo("AddAndPreparePauseAdministerActionDraft", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdministerActionDraftService/AddAndPreparePauseAdministerActionDraft", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdministerActionDraftService/AddAndPreparePauseAdministerActionDraftResponse", new[] { new ActionParameterInfo("prescription", typeof(HiXObjectReference), prescription), new ActionParameterInfo("dosageOnTimeId", typeof(HiXObjectReference), dosageOnTimeId), new ActionParameterInfo("actionModel", typeof(HiXObjectReference), actionModel), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
			return (ExchangeObject) _workFunc(action);
		}
		/// <summary>Creates a resume administer action draft that will be validated, without saving it on the server (unvalidated draft).</summary>
		/// <param name="prescription">The medication prescription (MEDICAT_RECDEEL) to be administered.</param>
		/// <param name="dosageOnTimeId">The ID of the dosage at which the medication is administered (MEDICAT_DOSISOPTIJD).</param>
		/// <param name="actionModel">Construction model for the administer action (MEDICAT_INFPRSACT/MEDICAT_INFADMACT), containing additional information required for validation and storage.</param>
		/// <param name="options">The options defining the view one wants to retrieve. Larger views may require more resources (load, performance...). Please only retrieve neccessary information.</param>
		/// <returns>The exchange object containing the unvalidated draft.</returns>
		public ExchangeObject AddAndPrepareResumeAdministerActionDraft([HiXClassId("MEDICAT_RECDEEL")]HiXObjectReference prescription, [HiXClassId("MEDICAT_DOSISOPTIJD"), HiXParameter(true)]HiXObjectReference dosageOnTimeId, [HiXClassId("MEDICAT_INFPRSACT"), HiXClassId("MEDICAT_INFADMACT"), HiXParameter(true)]HiXObjectReference actionModel, ServiceViewOptions options)
		{
			// The payload is identical to the other AddAndPrepare calls; the operation name alone
			// makes this a resume draft.
			var action = new ActionInfo("AddAndPrepareResumeAdministerActionDraft", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdministerActionDraftService/AddAndPrepareResumeAdministerActionDraft", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdministerActionDraftService/AddAndPrepareResumeAdministerActionDraftResponse", new[] { new ActionParameterInfo("prescription", typeof(HiXObjectReference), prescription), new ActionParameterInfo("dosageOnTimeId", typeof(HiXObjectReference), dosageOnTimeId), new ActionParameterInfo("actionModel", typeof(HiXObjectReference), actionModel), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
			return (ExchangeObject) _workFunc(action);
		}
		/// <summary>Creates a rate administer action draft that will be validated, without saving it on the server (unvalidated draft).</summary>
		/// <param name="prescription">The medication prescription (MEDICAT_RECDEEL) to be administered.</param>
		/// <param name="dosageOnTimeId">The ID of the dosage at which the medication is administered (MEDICAT_DOSISOPTIJD).</param>
		/// <param name="actionModel">Construction model for the administer action (MEDICAT_INFPRSACT/MEDICAT_INFADMACT), containing additional information required for validation and storage.</param>
		/// <param name="options">The options defining the view one wants to retrieve. Larger views may require more resources (load, performance...). Please only retrieve neccessary information.</param>
		/// <returns>The exchange object containing the unvalidated draft.</returns>
		public ExchangeObject AddAndPrepareRateAdministerActionDraft([HiXClassId("MEDICAT_RECDEEL")]HiXObjectReference prescription, [HiXClassId("MEDICAT_DOSISOPTIJD"), HiXParameter(true)]HiXObjectReference dosageOnTimeId, [HiXClassId("MEDICAT_INFPRSACT"), HiXClassId("MEDICAT_INFADMACT"), HiXParameter(true)]HiXObjectReference actionModel, ServiceViewOptions options)
		{
			// The payload is identical to the other AddAndPrepare calls; the operation name alone
			// makes this a rate draft.
			var action = new ActionInfo("AddAndPrepareRateAdministerActionDraft", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdministerActionDraftService/AddAndPrepareRateAdministerActionDraft", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdministerActionDraftService/AddAndPrepareRateAdministerActionDraftResponse", new[] { new ActionParameterInfo("prescription", typeof(HiXObjectReference), prescription), new ActionParameterInfo("dosageOnTimeId", typeof(HiXObjectReference), dosageOnTimeId), new ActionParameterInfo("actionModel", typeof(HiXObjectReference), actionModel), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
			return (ExchangeObject) _workFunc(action);
		}
		/// <summary>Creates a bolus administer action draft that will be validated, without saving it on the server (unvalidated draft).</summary>
		/// <param name="prescription">The medication prescription (MEDICAT_RECDEEL) to be administered.</param>
		/// <param name="dosageOnTimeId">The ID of the dosage at which the medication is administered (MEDICAT_DOSISOPTIJD).</param>
		/// <param name="actionModel">Construction model for the administer action (MEDICAT_INFPRSACT/MEDICAT_INFADMACT), containing additional information required for validation and storage.</param>
		/// <param name="options">The options defining the view one wants to retrieve. Larger views may require more resources (load, performance...). Please only retrieve neccessary information.</param>
		/// <returns>The exchange object containing the unvalidated draft.</returns>
		public ExchangeObject AddAndPrepareBolusAdministerActionDraft([HiXClassId("MEDICAT_RECDEEL")]HiXObjectReference prescription, [HiXClassId("MEDICAT_DOSISOPTIJD"), HiXParameter(true)]HiXObjectReference dosageOnTimeId, [HiXClassId("MEDICAT_INFPRSACT"), HiXClassId("MEDICAT_INFADMACT"), HiXParameter(true)]HiXObjectReference actionModel, ServiceViewOptions options)
		{
			// The payload is identical to the other AddAndPrepare calls; the operation name alone
			// makes this a bolus draft. The HiXClassId attributes on the parameters are metadata
			// only, and nothing in this method checks them before sending.
			var action = new ActionInfo("AddAndPrepareBolusAdministerActionDraft", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdministerActionDraftService/AddAndPrepareBolusAdministerActionDraft", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdministerActionDraftService/AddAndPrepareBolusAdministerActionDraftResponse", new[] { new ActionParameterInfo("prescription", typeof(HiXObjectReference), prescription), new ActionParameterInfo("dosageOnTimeId", typeof(HiXObjectReference), dosageOnTimeId), new ActionParameterInfo("actionModel", typeof(HiXObjectReference), actionModel), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
			return (ExchangeObject) _workFunc(action);
		}
		/// <summary>Gets an correct administer action draft for the given administer action, with the given opties and return a view on that instance.</summary>
		/// <param name="administerAction">The administered dose (note or action) to correct.</param>
		/// <param name="prescription">The prescription that is associated with the administration.</param>
		/// <param name="options">The options defining the view one wants to retrieve. Larger views may require more resources (load, performance...). Please only retrieve neccessary information.</param>
		/// <returns>The exchange object containing the administer action draft data.</returns>
		public ExchangeObject GetAndPrepareCorrectAdministerActionDraft([HiXClassId("MEDICAT_INFADMACT")]HiXObjectReference administerAction, [HiXClassId("MEDICAT_RECDEEL")]HiXObjectReference prescription, ServiceViewOptions options)
		{
			// A correction draft is keyed by an existing administer action and its prescription,
			// not by a dosage. It therefore takes neither dosageOnTimeId nor an action model, and
			// administerAction accepts only MEDICAT_INFADMACT here.
			var action = new ActionInfo("GetAndPrepareCorrectAdministerActionDraft", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdministerActionDraftService/GetAndPrepareCorrectAdministerActionDraft", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdministerActionDraftService/GetAndPrepareCorrectAdministerActionDraftResponse", new[] { new ActionParameterInfo("administerAction", typeof(HiXObjectReference), administerAction), new ActionParameterInfo("prescription", typeof(HiXObjectReference), prescription), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
			// Same cast rule as every ExchangeObject call: a reply of another type throws, and
			// null passes through.
			return (ExchangeObject) _workFunc(action);
		}
		/// <summary>Validates the most probable batch number and stores it as a property of administerActionDraft</summary>
		/// <param name="administerActionDraft">The draft to be updated.</param>
		/// <param name="value">The requested change.</param>
		/// <param name="options">The options defining the view one wants to retrieve. Larger views may require more resources (load, performance...). Please only retrieve neccessary information.</param>
		/// <returns>The exchange object containing the updated administer action draft.</returns>
		public ExchangeObject UpdateAdministerActionDraft([HiXClassId("MEDICAT_ADMACTDRFT")]HiXObjectReference administerActionDraft, ElementValue value, ServiceViewOptions options)
		{
			// A single ElementValue carries the change. Each update is one round trip that returns
			// the whole draft view selected by options, so batching several changes means several
			// calls.
			var action = new ActionInfo("UpdateAdministerActionDraft", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdministerActionDraftService/UpdateAdministerActionDraft", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdministerActionDraftService/UpdateAdministerActionDraftResponse", new[] { new ActionParameterInfo("administerActionDraft", typeof(HiXObjectReference), administerActionDraft), new ActionParameterInfo("value", typeof(ElementValue), value), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
			// Errors from the delegate propagate unchanged; the draft on the server is whatever
			// the delegate's reply reports.
			return (ExchangeObject) _workFunc(action);
		}
		/// <summary>Validates the draft against the server and persists it. Starts the process that replaces the administration notes for the medication(s) administered by the draft. Upon completion the workflow calls the callback on action AdministerActionDraftNoteAddedEvent.</summary>
		/// <param name="administerActionDraft">The administration draft to be saved.</param>
		/// <param name="batchNumber">The batch number of the medication.</param>
		/// <param name="options">The options defining the view one wants to retrieve. Larger views may require more resources (load, performance...). Please only retrieve neccessary information.</param>
		/// <returns>The exchange object containing the unvalidated draft.</returns>
		public ExchangeObjectWithStatus<PostStatus> ValidateAdministerActionDraft([HiXClassId("MEDICAT_ADMACTDRFT")]HiXObjectReference administerActionDraft, string batchNumber, ServiceViewOptions options)
		{
			// Validate, approve-and-finalise and administer-and-finalise send the same three
			// parameters. Only the operation name and its two action URIs tell the server which
			// step to run, so a call copied with a stale name runs a different step without any
			// error here.
			var action = new ActionInfo("ValidateAdministerActionDraft", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdministerActionDraftService/ValidateAdministerActionDraft", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdministerActionDraftService/ValidateAdministerActionDraftResponse", new[] { new ActionParameterInfo("administerActionDraft", typeof(HiXObjectReference), administerActionDraft), new ActionParameterInfo("batchNumber", typeof(string), batchNumber), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<PostStatus>), null);
			// The cast must name the same type that was handed to ActionInfo as the return type.
			// If the delegate returns any other type, the cast throws InvalidCastException; a null
			// result comes through as null.
			return (ExchangeObjectWithStatus<PostStatus>) _workFunc(action);
		}
		/// <summary>Validates the draft against the server and persists it. Starts the process that replaces the administration notes and administration record for the medication(s) administered by the draft. Upon completion the workflow calls the callbacks on actions AdministerActionDraftActionAddedEvent and AdministerActionDraftNoteAddedEvent.</summary>
		/// <param name="administerActionDraft">The administration draft to be saved.</param>
		/// <param name="batchNumber">The batch number of the medication.</param>
		/// <param name="options">The options defining the view one wants to retrieve. Larger views may require more resources (load, performance...). Please only retrieve neccessary information.</param>
		/// <returns>The exchange object containing the unvalidated draft.</returns>
		public ExchangeObjectWithStatus<PostStatus> ApproveAndFinalizeAdministerActionDraft([HiXClassId("MEDICAT_ADMACTDRFT")]HiXObjectReference administerActionDraft, string batchNumber, ServiceViewOptions options)
		{
			// Same payload as ValidateAdministerActionDraft; only the operation name and URIs
			// differ, so the name string alone decides what the server does.
			var action = new ActionInfo("ApproveAndFinalizeAdministerActionDraft", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdministerActionDraftService/ApproveAndFinalizeAdministerActionDraft", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdministerActionDraftService/ApproveAndFinalizeAdministerActionDraftResponse", new[] { new ActionParameterInfo("administerActionDraft", typeof(HiXObjectReference), administerActionDraft), new ActionParameterInfo("batchNumber", typeof(string), batchNumber), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<PostStatus>), null);
			// Keep this cast and the typeof(ExchangeObjectWithStatus<PostStatus>) above on the
			// same generic type; a mismatch shows up only at run time.
			return (ExchangeObjectWithStatus<PostStatus>) _workFunc(action);
		}
		/// <summary>Validates the draft against the server and persists it. Starts the process that replaces the administration notes and administration record for the medication(s) administered by the draft. Upon completion the workflow calls the callbacks on actions AdministerActionDraftActionAddedEvent and AdministerActionDraftNoteAddedEvent.</summary>
		/// <param name="administerActionDraft">The administration draft to be saved.</param>
		/// <param name="batchNumber">The batch number of the medication.</param>
		/// <param name="options">The options defining the view one wants to retrieve. Larger views may require more resources (load, performance...). Please only retrieve neccessary information.</param>
		/// <returns>The exchange object containing the unvalidated draft.</returns>
		public ExchangeObjectWithStatus<PostStatus> AdministerAndFinalizeAdministerActionDraft([HiXClassId("MEDICAT_ADMACTDRFT")]HiXObjectReference administerActionDraft, string batchNumber, ServiceViewOptions options)
		{
			// Same payload and summary as ApproveAndFinalizeAdministerActionDraft; the operation
			// name in this ActionInfo is the only thing that tells the two calls apart.
			var action = new ActionInfo("AdministerAndFinalizeAdministerActionDraft", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdministerActionDraftService/AdministerAndFinalizeAdministerActionDraft", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdministerActionDraftService/AdministerAndFinalizeAdministerActionDraftResponse", new[] { new ActionParameterInfo("administerActionDraft", typeof(HiXObjectReference), administerActionDraft), new ActionParameterInfo("batchNumber", typeof(string), batchNumber), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<PostStatus>), null);
			// Same cast rule as the other two finalising calls: the type handed to ActionInfo and
			// this cast must agree.
			return (ExchangeObjectWithStatus<PostStatus>) _workFunc(action);
		}
		/// <summary>Validates the draft against the server and persists it. Starts the process that replaces the administration notes for the medication(s) administered by the draft. Upon completion the workflow calls the callback on action AdministerActionDraftNoteAddedEvent.</summary>
		/// <param name="administerActionDraft">The administration draft to be saved.</param>
		/// <param name="options">The options defining the view one wants to retrieve. Larger views may require more resources (load, performance...). Please only retrieve neccessary information.</param>
		/// <returns>The exchange object containing the unvalidated draft.</returns>
		public ExchangeObject ApproveAdministerActionDraft([HiXClassId("MEDICAT_ADMACTDRFT")]HiXObjectReference administerActionDraft, ServiceViewOptions options)
		{
			// Unlike the three finalising calls, approve sends no batch number. It returns a plain
			// ExchangeObject with no PostStatus, so callers get no status to inspect.
			var action = new ActionInfo("ApproveAdministerActionDraft", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdministerActionDraftService/ApproveAdministerActionDraft", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdministerActionDraftService/ApproveAdministerActionDraftResponse", new[] { new ActionParameterInfo("administerActionDraft", typeof(HiXObjectReference), administerActionDraft), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
			// The cast type matches typeof(ExchangeObject) above; if one is changed, the other
			// must change with it.
			return (ExchangeObject) _workFunc(action);
		}
		/// <summary>Validates the draft against the server and persists it as an administration note (MEDICAT_INFADMNOT). Starts the process that replaces the administration notes for the medication(s) administered by the draft. Upon completion the workflow calls the callback on action AdministerActionDraftNoteAddedEvent.</summary>
		/// <param name="administerActionDraft">The administration draft to be saved.</param>
		/// <param name="note">The administration note to be added.</param>
		/// <param name="options">The options defining the view one wants to retrieve. Larger views may require more resources (load, performance...). Please only retrieve neccessary information.</param>
		/// <returns>The exchange object containing the unvalidated draft.</returns>
		public ExchangeObject AddAdministrationNote([HiXClassId("MEDICAT_ADMACTDRFT")]HiXObjectReference administerActionDraft, string note, ServiceViewOptions options)
		{
			// The note text is the only argument beyond those approve sends; the draft reference
			// and options go out exactly as they do for approve.
			var action = new ActionInfo("AddAdministrationNote", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdministerActionDraftService/AddAdministrationNote", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdministerActionDraftService/AddAdministrationNoteResponse", new[] { new ActionParameterInfo("administerActionDraft", typeof(HiXObjectReference), administerActionDraft), new ActionParameterInfo("note", typeof(string), note), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
			// Same synchronous path and cast as the other ExchangeObject calls.
			return (ExchangeObject) _workFunc(action);
		}
		
	} // class IAdministerActionDraftServiceProxy

} // namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
