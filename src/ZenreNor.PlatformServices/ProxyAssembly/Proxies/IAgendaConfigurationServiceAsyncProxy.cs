/*
 * Implements the asynchronous agenda configuration contract on the client side without doing any
 * work itself. Each operation method describes its call as an ActionInfo and awaits the injected
 * asynchronous delegate with it. That ActionInfo holds the operation name, the request and
 * response action identifiers, one descriptor per argument (name, declared type, value) and the
 * expected result type. The object the delegate produces is then cast to the method's return type.
 * The only state is the pair of readonly delegates set in the constructor, so after construction
 * the methods can be called in any order and share nothing else.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Agenda.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
	/// <summary>
	/// Client proxy for IAgendaConfigurationService; every method builds an ActionInfo and hands it to the supplied transport.
	/// </summary>
	public sealed class IAgendaConfigurationServiceAsyncProxy : ZenreNor.PlatformServices.Agenda.Contracts.IAgendaConfigurationServiceAsync, IServiceProxy
	{
		private readonly Func<ActionInfo, object> _workFunc;
		/// <summary>
		/// Transport for every operation method in this class. It receives the finished ActionInfo
		/// and returns a task of object whose result is cast by the caller. It is assigned once in
		/// the constructor and never replaced, so one proxy instance always uses the same
		/// transport.
		/// </summary>
		private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

		/// <summary>
		/// Exposes NewProxy as a CreateServiceProxyDelegate.
		/// </summary>
		public static CreateServiceProxyDelegate NewProxyDelegate() => NewProxy;

		/// <summary>
		/// Factory whose shape matches what NewProxyDelegate hands out. It only forwards both
		/// delegates to the constructor and returns the result typed as IServiceProxy, so holders
		/// of the factory need no reference to this concrete class.
		/// </summary>
		public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			// No caching: two calls with the same delegates produce two distinct proxy instances.
			return new IAgendaConfigurationServiceAsyncProxy(workFunc, workAsyncFunc);
		}

		/// <summary>
		/// Neither delegate is checked here. A null asynchronous delegate is only noticed when an
		/// operation method invokes it, and it surfaces then as a NullReferenceException rather
		/// than at construction.
		/// </summary>
		public IAgendaConfigurationServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			_workFunc = workFunc;
			_workAsyncFunc = workAsyncFunc;
		}

		public async Task<ExchangeCollection> GetAgendasAsync(ServiceQueryOptions options)
		{
			// Every ActionInfo in this class follows one pattern. The arguments are the method
			// name including Async, then the request identifier ending in the name without Async,
			// then the response identifier with Response appended. After those come the argument
			// descriptors in signature order, the result type, and null as the final value. These
			// strings are literals, so renaming the C# method changes none of them.
			ActionInfo actionInfo = new ActionInfo("GetAgendasAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetAgendas",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetAgendasResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			// ConfigureAwait(false) lets the continuation, including the cast, run without
			// resuming on the caller's synchronization context, so a caller that blocks on the
			// task does not deadlock waiting for that context. The cast is a reference cast: a
			// null result comes back as null, and an object of another type throws
			// InvalidCastException.
			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeObject> GetReferralCategoryAsync(HiXObjectReference referralCategoryId, ServiceViewOptions options)
		{
			// Descriptor types come from typeof rather than from the argument values, so a null
			// referralCategoryId or options is still described as its declared type instead of
			// failing on a GetType call.
			ActionInfo actionInfo = new ActionInfo("GetReferralCategoryAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetReferralCategory",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetReferralCategoryResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("referralCategoryId", typeof(HiXObjectReference), referralCategoryId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			// If the transport task faults, await rethrows its exception here unchanged, so
			// transport errors reach the caller of GetReferralCategoryAsync directly with no
			// wrapping or retry.
			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeObject> GetReferralTypeAsync(HiXObjectReference referralTypeId, ServiceViewOptions options)
		{
			// The argument types match the category lookup exactly; only the parameter name and
			// the action identifiers differ, so those strings are all that tell the two calls
			// apart.
			ActionInfo actionInfo = new ActionInfo("GetReferralTypeAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetReferralType",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetReferralTypeResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("referralTypeId", typeof(HiXObjectReference), referralTypeId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeObject> GetAgendaLocationAsync(HiXObjectReference locationId, ServiceViewOptions options)
		{
			// The descriptor name is locationId, copied from the parameter, so renaming the C#
			// parameter also requires editing this string to keep the two in step.
			ActionInfo actionInfo = new ActionInfo("GetAgendaLocationAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetAgendaLocation",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetAgendaLocationResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("locationId", typeof(HiXObjectReference), locationId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeObject> GetSubAgendaAsync(HiXObjectReference subAgendaId, ServiceViewOptions options)
		{
			// The result is expected as a single ExchangeObject, so typeof(ExchangeObject) is
			// passed as the result type and the same type is used in the cast below.
			ActionInfo actionInfo = new ActionInfo("GetSubAgendaAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetSubAgenda",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetSubAgendaResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("subAgendaId", typeof(HiXObjectReference), subAgendaId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeObject> GetReferralDefinitionAsync(HiXObjectReference referralDefinitionId, ServiceViewOptions options)
		{
			// This lookup takes a ServiceViewOptions, while the related plan parameter queries
			// below take ServiceQueryOptions. The descriptor type follows the parameter, so the
			// transport sees which options type was used even when the value is null.
			ActionInfo actionInfo = new ActionInfo("GetReferralDefinitionAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetReferralDefinition",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetReferralDefinitionResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("referralDefinitionId", typeof(HiXObjectReference), referralDefinitionId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeCollection> GetReferralDefinitionPlanParametersAsync(HiXObjectReference referralDefinitionId, ServiceQueryOptions options)
		{
			// Same id-plus-options shape as GetReferralDefinitionAsync, but the result type is
			// ExchangeCollection. The cast below must agree with typeof(ExchangeCollection) here,
			// otherwise a correctly typed reply would still fail the cast.
			ActionInfo actionInfo = new ActionInfo("GetReferralDefinitionPlanParametersAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetReferralDefinitionPlanParameters",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetReferralDefinitionPlanParametersResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("referralDefinitionId", typeof(HiXObjectReference), referralDefinitionId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeCollection> GetReferralDefinitionPlanParametersResourcesAsync(HiXObjectReference referralDefinitionId, ServiceQueryOptions options)
		{
			// The only difference from GetReferralDefinitionPlanParametersAsync is the Resources
			// suffix in the name and identifiers. Copying one of these blocks to add an operation
			// means updating all three strings together.
			ActionInfo actionInfo = new ActionInfo("GetReferralDefinitionPlanParametersResourcesAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetReferralDefinitionPlanParametersResources",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetReferralDefinitionPlanParametersResourcesResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("referralDefinitionId", typeof(HiXObjectReference), referralDefinitionId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeCollection> GetReferralDefinitionsAsync(HiXObjectReference referralTypeId, bool? plannableByPatient, bool? plannableByCaregiver, ServiceQueryOptions options)
		{
			// The two bool? arguments are boxed when placed in the descriptors. For example,
			// plannableByPatient = true becomes a boxed bool, while null becomes a null reference.
			// The declared type typeof(bool?) is therefore the only place the nullable type is
			// recorded.
			ActionInfo actionInfo = new ActionInfo("GetReferralDefinitionsAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetReferralDefinitions",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetReferralDefinitionsResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("referralTypeId", typeof(HiXObjectReference), referralTypeId), new ActionParameterInfo("plannableByPatient", typeof(bool?), plannableByPatient), new ActionParameterInfo("plannableByCaregiver", typeof(bool?), plannableByCaregiver), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			// The filter values reach the transport exactly as given: a null for either bool? is
			// passed as null, and no defaulting is applied here.
			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeCollection> SearchReferralDefinitionsAsync(string searchText, ServiceQueryOptions options)
		{
			// searchText is forwarded as-is: no trimming, length check or null check happens in
			// the proxy, so an empty or null string is left for the receiving side to handle.
			ActionInfo actionInfo = new ActionInfo("SearchReferralDefinitionsAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/SearchReferralDefinitions",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/SearchReferralDefinitionsResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("searchText", typeof(string), searchText), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeCollection> GetReferralDefinitionsByCategoryAsync(HiXObjectReference categoryId, bool? plannableByPatient, bool? plannableByCaregiver, ServiceQueryOptions options)
		{
			// Same four-argument pattern as GetReferralDefinitionsAsync, with categoryId in place
			// of referralTypeId. The array is the only record of argument order, so it must list
			// the arguments in the same order as the signature.
			ActionInfo actionInfo = new ActionInfo("GetReferralDefinitionsByCategoryAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetReferralDefinitionsByCategory",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetReferralDefinitionsByCategoryResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("categoryId", typeof(HiXObjectReference), categoryId), new ActionParameterInfo("plannableByPatient", typeof(bool?), plannableByPatient), new ActionParameterInfo("plannableByCaregiver", typeof(bool?), plannableByCaregiver), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeCollection> GetReferralDefinitionsWithFormatterPlanRightsAsync(HiXObjectReference referralTypeId, bool? plannableByPatient, bool? plannableByCaregiver, bool? usePlannableByPatientInFormatter, bool? usePlannableByCaregiverInFormatter, ServiceQueryOptions options)
		{
			// Six descriptors, listed in signature order: the type id, the two plannable filters,
			// the two formatter flags, then options. Each bool? is boxed as in
			// GetReferralDefinitionsAsync, so any combination of null, true and false is passed
			// through unchanged.
			ActionInfo actionInfo = new ActionInfo("GetReferralDefinitionsWithFormatterPlanRightsAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetReferralDefinitionsWithFormatterPlanRights",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetReferralDefinitionsWithFormatterPlanRightsResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("referralTypeId", typeof(HiXObjectReference), referralTypeId), new ActionParameterInfo("plannableByPatient", typeof(bool?), plannableByPatient), new ActionParameterInfo("plannableByCaregiver", typeof(bool?), plannableByCaregiver), new ActionParameterInfo("usePlannableByPatientInFormatter", typeof(bool?), usePlannableByPatientInFormatter), new ActionParameterInfo("usePlannableByCaregiverInFormatter", typeof(bool?), usePlannableByCaregiverInFormatter), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeCollection> GetReferralCategoriesAsync(bool? plannable, ServiceQueryOptions options)
		{
			// A single bool? filter plus options. Here a null plannable becomes a null descriptor
			// value with declared type bool?.
			ActionInfo actionInfo = new ActionInfo("GetReferralCategoriesAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetReferralCategories",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetReferralCategoriesResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("plannable", typeof(bool?), plannable), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeCollection> GetReferralTypesAsync(HiXObjectReference referralCategoryId, bool? plannable, ServiceQueryOptions options)
		{
			// The category id comes first, then the plannable filter, then options. This order,
			// matching the signature, is what the descriptor array records.
			ActionInfo actionInfo = new ActionInfo("GetReferralTypesAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetReferralTypes",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetReferralTypesResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("referralCategoryId", typeof(HiXObjectReference), referralCategoryId), new ActionParameterInfo("plannable", typeof(bool?), plannable), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeCollection> GetLocationsAsync(HiXObjectReference referralDefinitionId, ServiceQueryOptions options)
		{
			// Even though the result is a collection of locations, the only key passed is
			// referralDefinitionId.
			ActionInfo actionInfo = new ActionInfo("GetLocationsAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetLocations",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetLocationsResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("referralDefinitionId", typeof(HiXObjectReference), referralDefinitionId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeCollection> GetSubAgendasForReferralDefinitionAsync(HiXObjectReference referralDefinitionId, HiXObjectReference locationId, ServiceQueryOptions options)
		{
			// Two HiXObjectReference arguments of the same type are told apart only by their
			// descriptor names. Swapping the names or their order here would pass each id under
			// the other's name without any compile error.
			ActionInfo actionInfo = new ActionInfo("GetSubAgendasForReferralDefinitionAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetSubAgendasForReferralDefinition",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetSubAgendasForReferralDefinitionResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("referralDefinitionId", typeof(HiXObjectReference), referralDefinitionId), new ActionParameterInfo("locationId", typeof(HiXObjectReference), locationId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeCollection> GetSubAgendasAsync(ServiceQueryOptions options)
		{
			// Options is the only argument, so the descriptor array has a single entry. It is
			// still an array, because the ActionInfo constructor takes the parameters as an array
			// in every method here.
			ActionInfo actionInfo = new ActionInfo("GetSubAgendasAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetSubAgendas",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetSubAgendasResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeCollection> SearchSubAgendasAsync(string searchText, ServiceQueryOptions options)
		{
			// searchText is forwarded unvalidated, as in SearchReferralDefinitionsAsync, and the
			// result is expected as ExchangeCollection.
			ActionInfo actionInfo = new ActionInfo("SearchSubAgendasAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/SearchSubAgendas",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/SearchSubAgendasResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("searchText", typeof(string), searchText), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<bool> IsPlannableReferralDefinitionAsync(HiXObjectReference referralDefinitionId, AgendaServicePlanRights planRights)
		{
			// This is the one method whose result type is bool, and it passes false instead of
			// null as the final ActionInfo value, matching the default of bool.
			ActionInfo actionInfo = new ActionInfo("IsPlannableReferralDefinitionAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/IsPlannableReferralDefinition",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/IsPlannableReferralDefinitionResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("referralDefinitionId", typeof(HiXObjectReference), referralDefinitionId), new ActionParameterInfo("planRights", typeof(AgendaServicePlanRights), planRights)},
				typeof(bool), false);

			// The cast unboxes the result. A boxed bool converts normally, a null result throws
			// NullReferenceException, and a boxed value of any other type throws
			// InvalidCastException. So unlike the reference-typed methods, a null reply cannot
			// come back as a value.
			return (bool) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeCollection> GetAppointmentMutationReasonsAsync(ServiceQueryOptions options)
		{
			// Parameterless apart from options, like GetAgendasAsync. The identifiers are the only
			// thing that distinguishes this list call from the other options-only queries.
			ActionInfo actionInfo = new ActionInfo("GetAppointmentMutationReasonsAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetAppointmentMutationReasons",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetAppointmentMutationReasonsResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeObject> GetAppointmentMutationReasonAsync(HiXObjectReference appointmentMutationReasonId, ServiceViewOptions options)
		{
			// Single-item lookup paired with the list call above. It uses ServiceViewOptions and
			// an ExchangeObject result, where the list uses ServiceQueryOptions and
			// ExchangeCollection.
			ActionInfo actionInfo = new ActionInfo("GetAppointmentMutationReasonAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetAppointmentMutationReason",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetAppointmentMutationReasonResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("appointmentMutationReasonId", typeof(HiXObjectReference), appointmentMutationReasonId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeCollection> GetAppointmentMutationReasonCategoriesAsync(ServiceQueryOptions options)
		{
			// Options-only query returning ExchangeCollection, following the same pattern as
			// GetAppointmentMutationReasonsAsync.
			ActionInfo actionInfo = new ActionInfo("GetAppointmentMutationReasonCategoriesAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetAppointmentMutationReasonCategories",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetAppointmentMutationReasonCategoriesResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeObject> GetAppointmentMutationReasonCategoryAsync(HiXObjectReference appointmentMutationReasonCategoryId, ServiceViewOptions options)
		{
			// The descriptor name must match the long parameter name
			// appointmentMutationReasonCategoryId character for character, since it is written out
			// as a separate string.
			ActionInfo actionInfo = new ActionInfo("GetAppointmentMutationReasonCategoryAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetAppointmentMutationReasonCategory",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetAppointmentMutationReasonCategoryResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("appointmentMutationReasonCategoryId", typeof(HiXObjectReference), appointmentMutationReasonCategoryId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeCollection> GetConsultTypesAsync(ServiceQueryOptions options)
		{
			// Options-only list query. The result is null if the transport returns null, because
			// the reference cast below does not reject null.
			ActionInfo actionInfo = new ActionInfo("GetConsultTypesAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetConsultTypes",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetConsultTypesResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeObject> GetConsultTypeAsync(HiXObjectReference consultType, ServiceViewOptions options)
		{
			// The parameter is named consultType rather than with an Id suffix, and the descriptor
			// name copies it exactly.
			ActionInfo actionInfo = new ActionInfo("GetConsultTypeAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetConsultType",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetConsultTypeResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("consultType", typeof(HiXObjectReference), consultType), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeCollection> GetContactTypesAsync(ServiceQueryOptions options)
		{
			// Options-only list query with the same structure as GetConsultTypesAsync, differing
			// only in the operation name and identifiers.
			ActionInfo actionInfo = new ActionInfo("GetContactTypesAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetContactTypes",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetContactTypesResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeObject> GetContactTypeAsync(HiXObjectReference contactType, ServiceViewOptions options)
		{
			// As with GetConsultTypeAsync, the descriptor name contactType copies the parameter
			// name without an Id suffix.
			ActionInfo actionInfo = new ActionInfo("GetContactTypeAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetContactType",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetContactTypeResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("contactType", typeof(HiXObjectReference), contactType), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeCollection> GetAppointmentMutationReasonsOfTypeAsync(AppointmentMutationReasonType filterType, ServiceQueryOptions options)
		{
			// filterType is passed with its declared type AppointmentMutationReasonType and with
			// whatever value the caller supplied. No default or range check is applied before it
			// reaches the transport.
			ActionInfo actionInfo = new ActionInfo("GetAppointmentMutationReasonsOfTypeAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetAppointmentMutationReasonsOfType",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetAppointmentMutationReasonsOfTypeResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("filterType", typeof(AppointmentMutationReasonType), filterType), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeObject> GetAppointmentCodeAsync(HiXObjectReference appointmentCodeId, ServiceViewOptions options)
		{
			// Follows the same id-plus-view-options shape as the other single-item lookups. A null
			// appointmentCodeId is still sent, described by its declared type.
			ActionInfo actionInfo = new ActionInfo("GetAppointmentCodeAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetAppointmentCode",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetAppointmentCodeResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("appointmentCodeId", typeof(HiXObjectReference), appointmentCodeId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			// As in every method here, the awaited object is cast directly to the declared return
			// type, so the transport must produce an ExchangeObject or null for this call.
			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}
	}
}
