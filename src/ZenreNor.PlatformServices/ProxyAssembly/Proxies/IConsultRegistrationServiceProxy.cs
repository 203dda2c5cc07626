/*
 * Implements a service contract by turning each method call into a request description and passing
 * it to a delegate supplied at construction. Every contract method builds a new ActionInfo holding
 * the operation name, a request action string, a response action string, one ActionParameterInfo
 * per argument in signature order, the expected result type and a default result. It then calls
 * the synchronous work delegate and casts whatever comes back to the method's declared return
 * type. The static NewProxy and NewProxyDelegate let callers create instances through the
 * CreateServiceProxyDelegate shape without naming this class. The two delegates are the only
 * state, set once in the constructor, so the supplier of those delegates decides entirely what
 * happens to a request.
 */
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
	using System;

	/// <summary>
	/// Sealed and holding only the two readonly delegates. Each contract method below follows one
	/// pattern: build an ActionInfo, call _workFunc, cast the result. A change to how requests are
	/// described therefore has to be repeated in every method to keep them consistent. The proxy
	/// itself keeps no per-call state between invocations.
	/// </summary>
	public sealed class IConsultRegistrationServiceProxy : global::ZenreNor.PlatformServices.Consult.Contracts.IConsultRegistrationService, global::ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy
	{
		/// <summary>
		/// Synchronous executor for every contract call in this class. It receives the fully built
		/// ActionInfo and must return an object whose runtime type fits the declared result type,
		/// or the cast at the end of the calling method throws. The constructor makes no null
		/// check, so a null delegate first shows up as a NullReferenceException on the first
		/// contract call.
		/// </summary>
		private readonly Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> _workFunc;
		
		/// <summary>
		/// Task-returning counterpart to _workFunc, taken in the same constructor call and kept for
		/// the life of the instance. The contract methods in this class complete synchronously
		/// through _workFunc.
		/// </summary>
		private readonly Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, global::System.Threading.Tasks.Task<object>> _workAsyncFunc;
		
		/// <summary>
		/// Returns NewProxy as a method group converted to CreateServiceProxyDelegate, so a caller
		/// can hold a factory for this proxy type as a plain value. The conversion compiles only
		/// while NewProxy's parameter list and return type stay compatible with that delegate type.
		/// </summary>
		public static global::ZenreNor.PlatformServices.Shared.Utilities.CreateServiceProxyDelegate NewProxyDelegate()
		{
			return NewProxy;
		}
		
		/// <summary>
		/// Returns the new instance typed as IServiceProxy. Both delegates are passed through
		/// unchanged, so proxies created from the same pair share the same executors.
		/// </summary>
		public static global::ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy NewProxy(Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> workFunc, Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, global::System.Threading.Tasks.Task<object>> workAsyncFunc)
		{
			return new IConsultRegistrationServiceProxy(workFunc, workAsyncFunc);
		}
		
		/// <summary>
		/// Stores both delegates with no validation and no wrapping. There is no further setup
		/// step, so contract methods can be called right after construction.
		/// </summary>
		public IConsultRegistrationServiceProxy(Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> workFunc, Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, global::System.Threading.Tasks.Task<object>> workAsyncFunc)
		{
			this._workFunc = workFunc;
			this._workAsyncFunc = workAsyncFunc;
		}
		
		/// <summary>
		/// Sends two arguments, under the names objectsProviderId and options, and expects an
		/// ExchangeObject back. The class-id attribute on objectsProviderId stays on this signature
		/// only. The ActionParameterInfo records the name, the static type and the value, and
		/// nothing taken from the attribute.
		/// </summary>
		public global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject AddConsultRegistration([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("SYSTEEM_OBJSPROVIDER")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference objectsProviderId, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
		{
			// The operation name and both action strings are literals, so renaming the C# method
			// does not change what is sent. In every method here the response action is the
			// request action with Response appended. Parameter names are literals too and must be
			// edited by hand if a C# parameter is renamed. The trailing null is the default result
			// given for a reference-type return.
			var req = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
			    "AddConsultRegistration",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/AddConsultRegistration",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/AddConsultRegistrationResponse",
				new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
						new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("objectsProviderId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), objectsProviderId),
						new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)
				},
				typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject),
				null
			);
						
			// A null result passes through the reference cast as null, and a result of any other
			// unrelated runtime type throws InvalidCastException here. Exceptions thrown by
			// _workFunc are not caught and reach the caller unchanged.
			return (global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject) _workFunc(req);
		}
		
		/// <summary>
		/// Same shape as AddConsultRegistration plus templateId, whose parameter carries
		/// AllowNull=true. A null templateId is still listed, as ActionParameterInfo("templateId",
		/// typeof(...), null). The declared type comes from typeof rather than from the value, so
		/// the parameter slot is never dropped.
		/// </summary>
		public global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject AddConsultRegistrationWithTemplate([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("SYSTEEM_OBJSPROVIDER")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference objectsProviderId, [global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CONSULT_TEMPLATE")] [global::ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(AllowNull=true)] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference templateId, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
		{
			// Three descriptors in signature order: objectsProviderId, templateId, options. The
			// array position and the name string are both set here, so anything reading the
			// ActionInfo can match arguments by either.
			var req = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
			    "AddConsultRegistrationWithTemplate",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/AddConsultRegistrationWithTemplate",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/AddConsultRegistrationWithTemplateResponse",
				new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
						new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("objectsProviderId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), objectsProviderId),
						new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("templateId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), templateId),
						new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)
				},
				typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject),
				null
			);
						
			// Cast rules match AddConsultRegistration: null stays null, and a result of the wrong
			// type throws.
			return (global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject) _workFunc(req);
		}
		
		/// <summary>
		/// Puts dossierContextId between objectsProviderId and templateId. Only templateId carries
		/// AllowNull=true; dossierContextId has a class-id attribute but no AllowNull marker.
		/// </summary>
		public global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject AddConsultRegistrationWithContextAndTemplate([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("SYSTEEM_OBJSPROVIDER")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference objectsProviderId, [global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("DOSSIER_PATSDOSS")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference dossierContextId, [global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CONSULT_TEMPLATE")] [global::ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(AllowNull=true)] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference templateId, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
		{
			// Descriptor order here is objectsProviderId, dossierContextId, templateId, options,
			// following this signature exactly.
			var req = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
			    "AddConsultRegistrationWithContextAndTemplate",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/AddConsultRegistrationWithContextAndTemplate",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/AddConsultRegistrationWithContextAndTemplateResponse",
				new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
						new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("objectsProviderId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), objectsProviderId),
						new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("dossierContextId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), dossierContextId),
						new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("templateId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), templateId),
						new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)
				},
				typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject),
				null
			);
						
			// Returns the executor's result after the same reference cast used by the other
			// ExchangeObject methods.
			return (global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject) _workFunc(req);
		}
		
		/// <summary>
		/// Five parameters. Here templateId comes before dossierContextId, the reverse of
		/// AddConsultRegistrationWithContextAndTemplate. Both carry AllowNull=true, while
		/// accessLevelId does not. The descriptor array copies this order, so reordering the
		/// signature must be matched by reordering the array.
		/// </summary>
		public global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject AddConsultRegistrationForAccessLevel([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("SYSTEEM_OBJSPROVIDER")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference objectsProviderId, [global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CONSULT_ACCESS")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference accessLevelId, [global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CONSULT_TEMPLATE")] [global::ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(AllowNull=true)] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference templateId, [global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("DOSSIER_PATSDOSS")] [global::ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(AllowNull=true)] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference dossierContextId, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
		{
			// Four object references plus options, five descriptors in total. If a caller passes
			// null for both templateId and dossierContextId, both are still sent as typed null
			// entries, not left out.
			var req = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
			    "AddConsultRegistrationForAccessLevel",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/AddConsultRegistrationForAccessLevel",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/AddConsultRegistrationForAccessLevelResponse",
				new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
						new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("objectsProviderId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), objectsProviderId),
						new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("accessLevelId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), accessLevelId),
						new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("templateId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), templateId),
						new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("dossierContextId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), dossierContextId),
						new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)
				},
				typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject),
				null
			);
						
			// A null or ExchangeObject result comes back unchanged. Any other type fails the cast
			// before the caller sees it.
			return (global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject) _workFunc(req);
		}
		
		/// <summary>
		/// Takes no object reference at all. Its single argument is a ServiceQueryOptions rather
		/// than a ServiceViewOptions, and the descriptor records that query type. The result is
		/// cast to ExchangeCollection, not ExchangeObject.
		/// </summary>
		public global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetRegistrationAccessLevels(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
		{
			var req = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
			    "GetRegistrationAccessLevels",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/GetRegistrationAccessLevels",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/GetRegistrationAccessLevelsResponse",
				new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
						new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)
				},
				typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
				null
			);
						
			// The collection cast follows the same rules: null passes, and a mismatched type
			// throws InvalidCastException.
			return (global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection) _workFunc(req);
		}
		
		/// <summary>
		/// Takes no arguments, so the ActionInfo gets an empty but non-null parameter array. The
		/// declared result type is bool, and the default passed is false rather than null, matching
		/// a value-type return.
		/// </summary>
		public bool CanAddConsultRegistration()
		{
			var req = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
			    "CanAddConsultRegistration",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/CanAddConsultRegistration",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/CanAddConsultRegistrationResponse",
				new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {},
				typeof(bool),
				false
			);
						
			// This is an unboxing cast. A boxed bool yields its value, but a null result throws
			// NullReferenceException. Any other boxed type, even a boxed int, throws
			// InvalidCastException, so the executor must return exactly a boxed bool.
			return (bool) _workFunc(req);
		}
		
		/// <summary>
		/// One ServiceViewOptions argument and an ExchangeObject result. Unlike
		/// GetRegistrationAccessLevels, the options type here is the view variant, and the
		/// descriptor's typeof reflects that.
		/// </summary>
		public global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject GetMyMobileConsultTemplate(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
		{
			var req = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
			    "GetMyMobileConsultTemplate",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/GetMyMobileConsultTemplate",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/GetMyMobileConsultTemplateResponse",
				new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
						new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)
				},
				typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject),
				null
			);
						
			return (global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject) _workFunc(req);
		}
		
		/// <summary>
		/// The registration parameter carries two stacked class-id attributes, and neither reaches
		/// the ActionInfo. The result type is ExchangeObjectWithStatus closed over
		/// PostObjectStatus. The third argument is named viewOptions rather than options, so the
		/// name string sent for it differs from the other methods.
		/// </summary>
		public global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObjectWithStatus<global::ZenreNor.PlatformServices.Shared.Protocol.PostObjectStatus> UpdateRegistration([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CONSULT_REG_DFT")][global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CONSULT_REGISTRATION")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference registrationId, global::ZenreNor.PlatformServices.Shared.Protocol.PostValues postValues, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions viewOptions)
		{
			// The typeof here and the cast at the return must name the same closed generic type.
			// If only one were changed, a result built to match the ActionInfo's type would fail
			// the cast.
			var req = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
			    "UpdateRegistration",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/UpdateRegistration",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/UpdateRegistrationResponse",
				new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
						new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("registrationId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), registrationId),
						new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("postValues", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.PostValues), postValues),
						new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("viewOptions", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), viewOptions)
				},
				typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObjectWithStatus<global::ZenreNor.PlatformServices.Shared.Protocol.PostObjectStatus>),
				null
			);
						
			// A different closed generic, such as ExchangeObjectWithStatus over
			// RegistrationEditStatus, is a distinct type and would throw InvalidCastException
			// here.
			return (global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObjectWithStatus<global::ZenreNor.PlatformServices.Shared.Protocol.PostObjectStatus>) _workFunc(req);
		}
		
		/// <summary>
		/// First of five lookup methods with an identical shape: one registration reference with
		/// the same two class-id attributes, one ServiceQueryOptions, and an ExchangeCollection
		/// result. They differ only in the operation name and its two action strings.
		/// </summary>
		public global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetLocationsLookupForRegistration([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CONSULT_REG_DFT")][global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CONSULT_REGISTRATION")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference registrationId, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
		{
			var req = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
			    "GetLocationsLookupForRegistration",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/GetLocationsLookupForRegistration",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/GetLocationsLookupForRegistrationResponse",
				new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
						new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("registrationId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), registrationId),
						new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)
				},
				typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
				null
			);
						
			// The collection result is cast with the same rules as the other collection methods:
			// null passes, and a wrong type throws.
			return (global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection) _workFunc(req);
		}
		
		/// <summary>
		/// Same shape as GetLocationsLookupForRegistration. An executor can tell these lookups
		/// apart only by the ActionInfo's name and action strings, since the parameter descriptors
		/// are the same in name, type and order.
		/// </summary>
		public global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetSpecialismsLookupForRegistration([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CONSULT_REG_DFT")][global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CONSULT_REGISTRATION")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference registrationId, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
		{
			var req = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
			    "GetSpecialismsLookupForRegistration",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/GetSpecialismsLookupForRegistration",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/GetSpecialismsLookupForRegistrationResponse",
				new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
						new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("registrationId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), registrationId),
						new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)
				},
				typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
				null
			);
						
			// Returns the collection produced for this operation name, cast as in the other
			// lookups.
			return (global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection) _workFunc(req);
		}
		
		/// <summary>
		/// Another lookup of the same shape. Copying one of these methods to add a new lookup
		/// requires changing all three strings together, or requests will carry mismatched names
		/// and actions.
		/// </summary>
		public global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetPractitionersLookupForRegistration([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CONSULT_REG_DFT")][global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CONSULT_REGISTRATION")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference registrationId, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
		{
			var req = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
			    "GetPractitionersLookupForRegistration",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/GetPractitionersLookupForRegistration",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/GetPractitionersLookupForRegistrationResponse",
				new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
						new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("registrationId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), registrationId),
						new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)
				},
				typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
				null
			);
						
			return (global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection) _workFunc(req);
		}
		
		/// <summary>
		/// Same two descriptors, registrationId and options, in the same order as the other
		/// lookups. The identifier casing in the operation name is sent exactly as written.
		/// </summary>
		public global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetDBCsLookupForRegistration([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CONSULT_REG_DFT")][global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CONSULT_REGISTRATION")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference registrationId, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
		{
			var req = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
			    "GetDBCsLookupForRegistration",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/GetDBCsLookupForRegistration",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/GetDBCsLookupForRegistrationResponse",
				new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
						new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("registrationId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), registrationId),
						new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)
				},
				typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
				null
			);
						
			return (global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection) _workFunc(req);
		}
		
		/// <summary>
		/// Lookup of the shared shape. It passes registrationId even when null, as a typed null
		/// entry, because no argument is checked before the call.
		/// </summary>
		public global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetIndicationsLookupForRegistration([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CONSULT_REG_DFT")][global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CONSULT_REGISTRATION")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference registrationId, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
		{
			var req = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
			    "GetIndicationsLookupForRegistration",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/GetIndicationsLookupForRegistration",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/GetIndicationsLookupForRegistrationResponse",
				new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
						new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("registrationId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), registrationId),
						new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)
				},
				typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
				null
			);
						
			return (global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection) _workFunc(req);
		}
		
		/// <summary>
		/// Last of the five lookups. It builds the same two descriptors and relies on its operation
		/// name to be told apart.
		/// </summary>
		public global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetConsultTypesLookupForRegistration([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CONSULT_REG_DFT")][global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CONSULT_REGISTRATION")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference registrationId, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
		{
			var req = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
			    "GetConsultTypesLookupForRegistration",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/GetConsultTypesLookupForRegistration",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/GetConsultTypesLookupForRegistrationResponse",
				new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
						new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("registrationId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), registrationId),
						new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)
				},
				typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
				null
			);
						
			return (global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection) _workFunc(req);
		}
		
		/// <summary>
		/// Takes a registration reference and options like the lookups, but returns bool. The
		/// ActionInfo therefore declares typeof(bool) with default false, and the result is unboxed
		/// instead of reference-cast.
		/// </summary>
		public bool FinalizeConsultRegistration([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CONSULT_REG_DFT")][global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CONSULT_REGISTRATION")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference registrationId, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
		{
			// The parameter list matches the lookups except that options is a ServiceViewOptions,
			// and its descriptor type must say so.
			var req = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
			    "FinalizeConsultRegistration",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/FinalizeConsultRegistration",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/FinalizeConsultRegistrationResponse",
				new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
						new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("registrationId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), registrationId),
						new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)
				},
				typeof(bool),
				false
			);
						
			// Same unboxing rule as CanAddConsultRegistration: a null result or a non-bool result
			// throws before the caller gets a value.
			return (bool) _workFunc(req);
		}
		
		/// <summary>
		/// The only method with primitive arguments. partText is passed as a string, and index is
		/// boxed into the descriptor's object value; for example, index 3 becomes a boxed int 3
		/// with declared type int. A null partText is sent as a typed null string entry. No range
		/// check is applied to index here, so a negative value reaches _workFunc as given.
		/// </summary>
		public global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject UpdateTextPart([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CONSULT_REGPART")][global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CONSULT_REGPART_DFT")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference registrationPartId, string partText, int index, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
		{
			// Four descriptors in order: registrationPartId, partText, index, options.
			var req = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
			    "UpdateTextPart",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/UpdateTextPart",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/UpdateTextPartResponse",
				new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
						new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("registrationPartId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), registrationPartId),
						new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("partText", typeof(string), partText),
						new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("index", typeof(int), index),
						new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)
				},
				typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject),
				null
			);
						
			// The result is reference-cast to ExchangeObject, so a null result is returned as null
			// to the caller.
			return (global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject) _workFunc(req);
		}
		
		/// <summary>
		/// Two parameters. The part reference carries two class-id attributes, listed in the
		/// opposite order from the pair on UpdateTextPart's first parameter. Attribute order has no
		/// effect on what is placed in the ActionInfo.
		/// </summary>
		public global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject DeletePart([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CONSULT_REGPART")][global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CONSULT_REGPART_DFT")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference registrationPartId, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
		{
			var req = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
			    "DeletePart",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/DeletePart",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/DeletePartResponse",
				new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
						new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("registrationPartId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), registrationPartId),
						new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)
				},
				typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject),
				null
			);
						
			// Returns the executor's ExchangeObject, or null, after the reference cast.
			return (global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject) _workFunc(req);
		}
		
		/// <summary>
		/// The registration reference lists its two class-id attributes in reverse order compared
		/// with UpdateRegistration. The ActionInfo is the same either way, because attributes are
		/// not passed on. categoryId carries one attribute and no AllowNull marker.
		/// </summary>
		public global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject AddTextPart([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CONSULT_REGISTRATION")][global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CONSULT_REG_DFT")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference registrationId, [global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CONSULT_CATEGORY")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference categoryId, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
		{
			var req = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
			    "AddTextPart",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/AddTextPart",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/AddTextPartResponse",
				new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
						new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("registrationId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), registrationId),
						new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("categoryId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), categoryId),
						new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)
				},
				typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject),
				null
			);
						
			return (global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject) _workFunc(req);
		}
		
		/// <summary>
		/// Unlike the lookups and UpdateRegistration, registrationId here carries a single class-id
		/// attribute. The request still sends only its name, type and value.
		/// </summary>
		public global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject GetRegistration([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CONSULT_REGISTRATION")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference registrationId, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
		{
			var req = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
			    "GetRegistration",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/GetRegistration",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/GetRegistrationResponse",
				new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
						new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("registrationId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), registrationId),
						new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)
				},
				typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject),
				null
			);
						
			return (global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject) _workFunc(req);
		}
		
		/// <summary>
		/// Returns ExchangeObjectWithStatus closed over RegistrationEditStatus, a type from the
		/// contracts namespace rather than the shared protocol namespace. Both the typeof in the
		/// ActionInfo and the cast below name it.
		/// </summary>
		public global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObjectWithStatus<global::ZenreNor.PlatformServices.Consult.Contracts.RegistrationEditStatus> AddDraftConsultRegistrationByExistingRegistration([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CONSULT_REGISTRATION")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference registrationId, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
		{
			var req = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
			    "AddDraftConsultRegistrationByExistingRegistration",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/AddDraftConsultRegistrationByExistingRegistration",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/AddDraftConsultRegistrationByExistingRegistrationResponse",
				new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
						new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("registrationId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), registrationId),
						new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)
				},
				typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObjectWithStatus<global::ZenreNor.PlatformServices.Consult.Contracts.RegistrationEditStatus>),
				null
			);
						
			// The cast succeeds only for this exact closed generic. A PostObjectStatus variant
			// returned by mistake throws InvalidCastException.
			return (global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObjectWithStatus<global::ZenreNor.PlatformServices.Consult.Contracts.RegistrationEditStatus>) _workFunc(req);
		}
		
		/// <summary>
		/// The single reference is sent under the name accessionId, which is the string written in
		/// the descriptor below, even though its attributes name two different classes.
		/// </summary>
		public global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject AddRequestForSharingInformation([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CONSULT_REGISTRATION")][global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CONSULT_REGPART")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference accessionId, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
		{
			var req = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
			    "AddRequestForSharingInformation",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/AddRequestForSharingInformation",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/AddRequestForSharingInformationResponse",
				new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
						new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("accessionId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), accessionId),
						new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)
				},
				typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject),
				null
			);
						
			// Returns whatever _workFunc produced after the reference cast. The ActionInfo built
			// above is not kept, so each call allocates a new one along with its parameter array.
			return (global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject) _workFunc(req);
		}
	}
}
