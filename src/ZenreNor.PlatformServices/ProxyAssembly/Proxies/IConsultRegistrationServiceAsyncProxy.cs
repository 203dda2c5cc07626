/*
 * Maps the asynchronous consult-registration contract onto two transport delegates supplied by the
 * caller, so no network or serialization logic lives here. Each contract method puts its operation
 * name, a request and a response action URI, its arguments as named and typed parameter entries,
 * and its result type into an ActionInfo. It then hands that to the async delegate, awaits it, and
 * casts the returned object back to the declared result type. The proxy holds only the two
 * delegates set at construction and keeps no state between calls, so its methods can be called in
 * any order. Instances come from the constructor or from NewProxy, which NewProxyDelegate exposes
 * to factory code that expects a CreateServiceProxyDelegate.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Consult.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
	/// <summary>
	/// Client proxy for IConsultRegistrationService; every method builds an ActionInfo and hands it to the supplied transport.
	/// </summary>
	public sealed class IConsultRegistrationServiceAsyncProxy : ZenreNor.PlatformServices.Consult.Contracts.IConsultRegistrationServiceAsync, IServiceProxy
	{
		private readonly Func<ActionInfo, object> _workFunc;
		/// <summary>
		/// Every contract method in this class awaits this delegate. Its task must complete with an
		/// object of the ActionInfo's declared result type, or with null where that type is a
		/// reference type.
		/// </summary>
		private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

		/// <summary>
		/// Exposes NewProxy as a CreateServiceProxyDelegate.
		/// </summary>
		public static CreateServiceProxyDelegate NewProxyDelegate() => NewProxy;

		/// <summary>
		/// Static factory with the same parameter shape as the constructor, which is what lets
		/// NewProxyDelegate convert it to a CreateServiceProxyDelegate. Each call yields a new,
		/// independent proxy.
		/// </summary>
		public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			return new IConsultRegistrationServiceAsyncProxy(workFunc, workAsyncFunc);
		}

		/// <summary>
		/// Stores both delegates exactly as given, with no validation. A null async delegate only
		/// shows up as a NullReferenceException inside the task returned by the first contract
		/// call.
		/// </summary>
		public IConsultRegistrationServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			_workFunc = workFunc;
			// Both fields are readonly, so a proxy stays bound to one transport for its whole
			// lifetime. To use a different transport, create a new proxy.
			_workAsyncFunc = workAsyncFunc;
		}

		/// <summary>
		/// The request action is the contract namespace plus the operation name without its Async
		/// suffix, here ending in IConsultRegistrationService/AddConsultRegistration. The response
		/// action appends Response to that. Every method in the class follows the same pattern.
		/// </summary>
		public async Task<ExchangeObject> AddConsultRegistrationAsync(HiXObjectReference objectsProviderId, ServiceViewOptions options)
		{
			// The trailing null is the default value of the ExchangeObject result type. The bool
			// operations pass false in this position instead, which is the default for bool.
			ActionInfo actionInfo = new ActionInfo("AddConsultRegistrationAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/AddConsultRegistration",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/AddConsultRegistrationResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("objectsProviderId", typeof(HiXObjectReference), objectsProviderId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			// Because the method is async, an exception thrown by the delegate, or a null task
			// returned by it, surfaces through the returned task rather than synchronously.
			// ConfigureAwait(false) keeps the continuation off any captured synchronization
			// context. The cast throws InvalidCastException if the transport returns a different
			// type, while a null result passes through as null.
			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Parameter entries list the arguments in signature order and under their exact parameter
		/// names. Renaming or reordering a parameter here therefore changes what the transport
		/// receives.
		/// </summary>
		public async Task<ExchangeObject> AddConsultRegistrationWithTemplateAsync(HiXObjectReference objectsProviderId, HiXObjectReference templateId, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("AddConsultRegistrationWithTemplateAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/AddConsultRegistrationWithTemplate",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/AddConsultRegistrationWithTemplateResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("objectsProviderId", typeof(HiXObjectReference), objectsProviderId), new ActionParameterInfo("templateId", typeof(HiXObjectReference), templateId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// In this operation the dossier context comes before the template in the parameter list.
		/// The access-level variant sends them in the opposite order, so keep each list in step
		/// with its own signature.
		/// </summary>
		public async Task<ExchangeObject> AddConsultRegistrationWithContextAndTemplateAsync(HiXObjectReference objectsProviderId, HiXObjectReference dossierContextId, HiXObjectReference templateId, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("AddConsultRegistrationWithContextAndTemplateAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/AddConsultRegistrationWithContextAndTemplate",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/AddConsultRegistrationWithContextAndTemplateResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("objectsProviderId", typeof(HiXObjectReference), objectsProviderId), new ActionParameterInfo("dossierContextId", typeof(HiXObjectReference), dossierContextId), new ActionParameterInfo("templateId", typeof(HiXObjectReference), templateId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Five entries are sent, in this order: objectsProviderId, accessLevelId, templateId,
		/// dossierContextId, options.
		/// </summary>
		public async Task<ExchangeObject> AddConsultRegistrationForAccessLevelAsync(HiXObjectReference objectsProviderId, HiXObjectReference accessLevelId, HiXObjectReference templateId, HiXObjectReference dossierContextId, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("AddConsultRegistrationForAccessLevelAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/AddConsultRegistrationForAccessLevel",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/AddConsultRegistrationForAccessLevelResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("objectsProviderId", typeof(HiXObjectReference), objectsProviderId), new ActionParameterInfo("accessLevelId", typeof(HiXObjectReference), accessLevelId), new ActionParameterInfo("templateId", typeof(HiXObjectReference), templateId), new ActionParameterInfo("dossierContextId", typeof(HiXObjectReference), dossierContextId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Query operations take ServiceQueryOptions rather than ServiceViewOptions, and they
		/// declare and cast to ExchangeCollection.
		/// </summary>
		public async Task<ExchangeCollection> GetRegistrationAccessLevelsAsync(ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetRegistrationAccessLevelsAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/GetRegistrationAccessLevels",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/GetRegistrationAccessLevelsResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Sends an empty parameter array because the operation takes no arguments. The ActionInfo
		/// still carries the operation name and both action URIs.
		/// </summary>
		public async Task<bool> CanAddConsultRegistrationAsync()
		{
			ActionInfo actionInfo = new ActionInfo("CanAddConsultRegistrationAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/CanAddConsultRegistration",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/CanAddConsultRegistrationResponse",
				new ActionParameterInfo[]
				{},
				typeof(bool), false);

			// Unboxing to bool behaves differently from the reference casts elsewhere. A null
			// result from the transport throws NullReferenceException here instead of passing
			// through, and a non-bool result throws InvalidCastException.
			return (bool) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Sends only the view options, with no reference argument. The ExchangeObject result is
		/// cast in the same way as the add operations.
		/// </summary>
		public async Task<ExchangeObject> GetMyMobileConsultTemplateAsync(ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetMyMobileConsultTemplateAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/GetMyMobileConsultTemplate",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/GetMyMobileConsultTemplateResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// The result type is the closed generic ExchangeObjectWithStatus of PostObjectStatus. The
		/// view options go out under the name viewOptions, unlike the other methods, which send
		/// them as options.
		/// </summary>
		public async Task<ExchangeObjectWithStatus<PostObjectStatus>> UpdateRegistrationAsync(HiXObjectReference registrationId, PostValues postValues, ServiceViewOptions viewOptions)
		{
			ActionInfo actionInfo = new ActionInfo("UpdateRegistrationAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/UpdateRegistration",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/UpdateRegistrationResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("registrationId", typeof(HiXObjectReference), registrationId), new ActionParameterInfo("postValues", typeof(PostValues), postValues), new ActionParameterInfo("viewOptions", typeof(ServiceViewOptions), viewOptions)},
				typeof(ExchangeObjectWithStatus<PostObjectStatus>), null);

			// The cast must name the same closed generic type that the ActionInfo declares. A
			// wrapper with a different status type argument fails the cast.
			return (ExchangeObjectWithStatus<PostObjectStatus>) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// The lookup methods from here through the consult-types lookup share one shape: a
		/// registration reference and query options go in, and an ExchangeCollection comes out.
		/// Only the operation name and the action URIs differ between them.
		/// </summary>
		public async Task<ExchangeCollection> GetLocationsLookupForRegistrationAsync(HiXObjectReference registrationId, ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetLocationsLookupForRegistrationAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/GetLocationsLookupForRegistration",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/GetLocationsLookupForRegistrationResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("registrationId", typeof(HiXObjectReference), registrationId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeCollection> GetSpecialismsLookupForRegistrationAsync(HiXObjectReference registrationId, ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetSpecialismsLookupForRegistrationAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/GetSpecialismsLookupForRegistration",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/GetSpecialismsLookupForRegistrationResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("registrationId", typeof(HiXObjectReference), registrationId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeCollection> GetPractitionersLookupForRegistrationAsync(HiXObjectReference registrationId, ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetPractitionersLookupForRegistrationAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/GetPractitionersLookupForRegistration",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/GetPractitionersLookupForRegistrationResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("registrationId", typeof(HiXObjectReference), registrationId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// The operation name and both URI segments use the same spelling and casing as the method
		/// name minus Async. They must stay identical to it if the method is renamed.
		/// </summary>
		public async Task<ExchangeCollection> GetDBCsLookupForRegistrationAsync(HiXObjectReference registrationId, ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetDBCsLookupForRegistrationAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/GetDBCsLookupForRegistration",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/GetDBCsLookupForRegistrationResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("registrationId", typeof(HiXObjectReference), registrationId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeCollection> GetIndicationsLookupForRegistrationAsync(HiXObjectReference registrationId, ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetIndicationsLookupForRegistrationAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/GetIndicationsLookupForRegistration",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/GetIndicationsLookupForRegistrationResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("registrationId", typeof(HiXObjectReference), registrationId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeCollection> GetConsultTypesLookupForRegistrationAsync(HiXObjectReference registrationId, ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetConsultTypesLookupForRegistrationAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/GetConsultTypesLookupForRegistration",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/GetConsultTypesLookupForRegistrationResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("registrationId", typeof(HiXObjectReference), registrationId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Like CanAddConsultRegistrationAsync, this passes false as the last ActionInfo argument
		/// and unboxes the result. A null transport result therefore throws rather than coming back
		/// as false.
		/// </summary>
		public async Task<bool> FinalizeConsultRegistrationAsync(HiXObjectReference registrationId, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("FinalizeConsultRegistrationAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/FinalizeConsultRegistration",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/FinalizeConsultRegistrationResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("registrationId", typeof(HiXObjectReference), registrationId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(bool), false);

			return (bool) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// The int index is boxed into its parameter entry and tagged typeof(int). Nothing here
		/// checks partText or the range of index, so both go to the transport as given.
		/// </summary>
		public async Task<ExchangeObject> UpdateTextPartAsync(HiXObjectReference registrationPartId, string partText, int index, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("UpdateTextPartAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/UpdateTextPart",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/UpdateTextPartResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("registrationPartId", typeof(HiXObjectReference), registrationPartId), new ActionParameterInfo("partText", typeof(string), partText), new ActionParameterInfo("index", typeof(int), index), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Identifies the part by registrationPartId, as UpdateTextPartAsync does. AddTextPartAsync
		/// instead takes the owning registrationId plus a category reference.
		/// </summary>
		public async Task<ExchangeObject> DeletePartAsync(HiXObjectReference registrationPartId, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("DeletePartAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/DeletePart",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/DeletePartResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("registrationPartId", typeof(HiXObjectReference), registrationPartId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeObject> AddTextPartAsync(HiXObjectReference registrationId, HiXObjectReference categoryId, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("AddTextPartAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/AddTextPart",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/AddTextPartResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("registrationId", typeof(HiXObjectReference), registrationId), new ActionParameterInfo("categoryId", typeof(HiXObjectReference), categoryId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Takes the same two parameters as FinalizeConsultRegistrationAsync but returns an
		/// ExchangeObject, so its last ActionInfo argument is null rather than false.
		/// </summary>
		public async Task<ExchangeObject> GetRegistrationAsync(HiXObjectReference registrationId, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetRegistrationAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/GetRegistration",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/GetRegistrationResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("registrationId", typeof(HiXObjectReference), registrationId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// The result type is ExchangeObjectWithStatus of RegistrationEditStatus, a different
		/// closed generic from the one UpdateRegistrationAsync uses. Both the declared result type
		/// and the cast must name RegistrationEditStatus.
		/// </summary>
		public async Task<ExchangeObjectWithStatus<RegistrationEditStatus>> AddDraftConsultRegistrationByExistingRegistrationAsync(HiXObjectReference registrationId, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("AddDraftConsultRegistrationByExistingRegistrationAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/AddDraftConsultRegistrationByExistingRegistration",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/AddDraftConsultRegistrationByExistingRegistrationResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("registrationId", typeof(HiXObjectReference), registrationId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObjectWithStatus<RegistrationEditStatus>), null);

			return (ExchangeObjectWithStatus<RegistrationEditStatus>) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Unlike the other operations, the first argument is sent under the name accessionId. Only
		/// the options parameter is shared with the rest.
		/// </summary>
		public async Task<ExchangeObject> AddRequestForSharingInformationAsync(HiXObjectReference accessionId, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("AddRequestForSharingInformationAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/AddRequestForSharingInformation",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultRegistrationService/AddRequestForSharingInformationResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("accessionId", typeof(HiXObjectReference), accessionId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			// A new operation follows this same pattern. It needs its name, both URIs, matching
			// parameter entries, and a result type with that type's default, plus a cast to the
			// same type.
			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}
	}
}
