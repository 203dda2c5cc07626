/*
 * A client-side proxy for the agenda configuration service contract that does no work of its own.
 * Each contract method packs its call into an ActionInfo and passes it to the synchronous function
 * given at construction. The ActionInfo holds the operation name, a request action URI, a reply
 * action URI (the request action with Response appended), one ActionParameterInfo per argument in
 * declaration order, the expected return type, and a final value. The function's object result is
 * then cast to the method's return type. NewProxy builds instances, and NewProxyDelegate exposes
 * it as a CreateServiceProxyDelegate so callers need not name this class. The object keeps no
 * state besides its two readonly functions.
 */
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    using System;
    using System.Threading.Tasks;
    using ZenreNor.PlatformServices.Agenda.Contracts;
    using ZenreNor.PlatformServices.Shared.Protocol;
    using ZenreNor.PlatformServices.Shared.Utilities;


    /// <summary>
    /// Implements both the service contract and IServiceProxy, so one instance can be handed out as
    /// either. Every contract member follows the same build-then-dispatch shape, so a new contract
    /// member is added by copying one and changing the name, action strings, parameter entries and
    /// return type together.
    /// </summary>
    public sealed class IAgendaConfigurationServiceProxy : IAgendaConfigurationService, IServiceProxy
    {
        /// <summary>
        /// Converts the NewProxy method group to CreateServiceProxyDelegate. This compiles only
        /// while NewProxy's parameter list and return type stay compatible with that delegate, so
        /// changing NewProxy's signature breaks this line first.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate() => NewProxy;

        /// <summary>
        /// Factory that the delegate points to. It returns the proxy typed as IServiceProxy, so a
        /// caller wanting the service contract has to cast the result to
        /// IAgendaConfigurationService. Each call builds a fresh proxy over the two functions
        /// passed in.
        /// </summary>
        public static IServiceProxy NewProxy
        (
          Func<ActionInfo, object> workFunc,
          Func<ActionInfo, Task<object>> workAsyncFunc
        )
        {
            return new IAgendaConfigurationServiceProxy(workFunc, workAsyncFunc);
        }

        /// <summary>
        /// Synchronous dispatcher. Every contract member here calls it once with a fully built
        /// ActionInfo and casts the object it returns to the member's return type.
        /// </summary>
        private readonly Func<ActionInfo, object> _workFunc;
        /// <summary>
        /// Asynchronous counterpart that takes the same ActionInfo and yields a task of the result.
        /// It is stored exactly as supplied, next to the synchronous function.
        /// </summary>
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

        /// <summary>
        /// Stores both functions without checking them. A null workFunc is not rejected here; it
        /// fails with a NullReferenceException only when a contract member first invokes it.
        /// </summary>
        public IAgendaConfigurationServiceProxy
        (
          Func<ActionInfo, object> workFunc,
          Func<ActionInfo, Task<object>> workAsyncFunc
        )
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }

        /// <summary>
        /// Traced for this member, the shared pattern gives: operation GetAgendas, a request action
        /// ending in IAgendaConfigurationService/GetAgendas, a reply action ending in
        /// GetAgendasResponse, one entry named options typed ServiceQueryOptions, return type
        /// ExchangeCollection, and null as the final argument.
        /// </summary>
        public ExchangeCollection GetAgendas(ServiceQueryOptions options)
        {
            // Each ActionParameterInfo name string repeats the C# parameter name exactly, and the
            // entries follow declaration order. Renaming or reordering a parameter therefore means
            // editing the matching string and entry as well.
            var actionInfo = new ActionInfo
            (
              "GetAgendas",
              "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetAgendas",
              "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetAgendasResponse",
              new[]
              {
                new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
              },
              typeof(ExchangeCollection),
              null
            );
            // A null result passes through this reference cast as null. Any object that is not an
            // ExchangeCollection throws InvalidCastException here, and nothing in this class
            // catches it.
            return (ExchangeCollection) _workFunc(actionInfo);
        }

        /// <summary>
        /// Single-object lookup. The reference is recorded with its declared type
        /// HiXObjectReference, and it travels with view options rather than the query options that
        /// the collection members take.
        /// </summary>
        public ExchangeObject GetReferralCategory
        (
          [HiXClassId("WEBAGEN_AGVRWCAT")] HiXObjectReference referralCategoryId,
          ServiceViewOptions options
        )
        {
            // The HiXClassId attribute only marks the contract parameter. The ActionParameterInfo
            // built here carries just the name, the declared type and the value, not that class
            // id.
            var actionInfo = new ActionInfo
            (
              "GetReferralCategory",
              "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetReferralCategory",
              "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetReferralCategoryResponse",
              new[]
              {
                new ActionParameterInfo("referralCategoryId", typeof(HiXObjectReference), referralCategoryId),
                new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
              },
              typeof(ExchangeObject),
              null
            );
            // A null result comes back as null; a result of any other type than ExchangeObject
            // throws InvalidCastException at this cast.
            return (ExchangeObject) _workFunc(actionInfo);
        }

        /// <summary>
        /// Same single-object shape as GetReferralCategory. It differs only in operation name,
        /// action URIs, parameter name and the class id on the parameter, and the reference is not
        /// validated before dispatch.
        /// </summary>
        public ExchangeObject GetReferralType
        (
          [HiXClassId("WEBAGEN_AGVRWTYP")] HiXObjectReference referralTypeId,
          ServiceViewOptions options
        )
        {
            var actionInfo = new ActionInfo
            (
              "GetReferralType",
              "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetReferralType",
              "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetReferralTypeResponse",
              new[]
              {
                new ActionParameterInfo("referralTypeId", typeof(HiXObjectReference), referralTypeId),
                new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
              },
              typeof(ExchangeObject),
              null
            );
            return (ExchangeObject) _workFunc(actionInfo);
        }

        /// <summary>
        /// Location lookup. The parameter is named locationId in both the signature and its entry,
        /// the same name GetSubAgendasForReferralDefinition uses for its optional location filter.
        /// </summary>
        public ExchangeObject GetAgendaLocation
        (
          [HiXClassId("AGENDA_AGENLOC")] HiXObjectReference locationId,
          ServiceViewOptions options
        )
        {
            var actionInfo = new ActionInfo
            (
              "GetAgendaLocation",
              "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetAgendaLocation",
              "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetAgendaLocationResponse",
              new[]
              {
                new ActionParameterInfo("locationId", typeof(HiXObjectReference), locationId),
                new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
              },
              typeof(ExchangeObject),
              null
            );
            return (ExchangeObject) _workFunc(actionInfo);
        }

        /// <summary>
        /// Sub-agenda lookup with the usual reference plus view options. The id is forwarded
        /// whether or not it is null, because this class does no argument checks.
        /// </summary>
        public ExchangeObject GetSubAgenda
        (
          [HiXClassId("AGENDA_SUBAGEND")] HiXObjectReference subAgendaId,
          ServiceViewOptions options
        )
        {
            var actionInfo = new ActionInfo
            (
              "GetSubAgenda",
              "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetSubAgenda",
              "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetSubAgendaResponse",
              new[]
              {
                new ActionParameterInfo("subAgendaId", typeof(HiXObjectReference), subAgendaId),
                new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
              },
              typeof(ExchangeObject),
              null
            );
            return (ExchangeObject) _workFunc(actionInfo);
        }

        /// <summary>
        /// Fetches one referral definition. Several later members take the same WEBAGEN_AGVRWVRG
        /// reference under the same referralDefinitionId name, so the entry string stays consistent
        /// across them.
        /// </summary>
        public ExchangeObject GetReferralDefinition
        (
          [HiXClassId("WEBAGEN_AGVRWVRG")] HiXObjectReference referralDefinitionId,
          ServiceViewOptions options
        )
        {
            var actionInfo = new ActionInfo
            (
              "GetReferralDefinition",
              "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetReferralDefinition",
              "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetReferralDefinitionResponse",
              new[]
              {
                new ActionParameterInfo("referralDefinitionId", typeof(HiXObjectReference), referralDefinitionId),
                new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
              },
              typeof(ExchangeObject),
              null
            );
            return (ExchangeObject) _workFunc(actionInfo);
        }

        /// <summary>
        /// Takes the same referral definition reference as GetReferralDefinition, but with query
        /// options, and expects a collection instead of a single object.
        /// </summary>
        public ExchangeCollection GetReferralDefinitionPlanParameters
        (
          [HiXClassId("WEBAGEN_AGVRWVRG")] HiXObjectReference referralDefinitionId,
          ServiceQueryOptions options
        )
        {
            var actionInfo = new ActionInfo
            (
              "GetReferralDefinitionPlanParameters",
              "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetReferralDefinitionPlanParameters",
              "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetReferralDefinitionPlanParametersResponse",
              new[]
              {
                new ActionParameterInfo("referralDefinitionId", typeof(HiXObjectReference), referralDefinitionId),
                new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
              },
              typeof(ExchangeCollection),
              null
            );
            return (ExchangeCollection) _workFunc(actionInfo);
        }

        /// <summary>
        /// Within this proxy, this call differs from GetReferralDefinitionPlanParameters only in
        /// its operation name and action strings. Those strings are therefore all that tells the
        /// two apart in the ActionInfo.
        /// </summary>
        public ExchangeCollection GetReferralDefinitionPlanParametersResources
        (
          [HiXClassId("WEBAGEN_AGVRWVRG")] HiXObjectReference referralDefinitionId,
          ServiceQueryOptions options
        )
        {
            var actionInfo = new ActionInfo
            (
              "GetReferralDefinitionPlanParametersResources",
              "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetReferralDefinitionPlanParametersResources",
              "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetReferralDefinitionPlanParametersResourcesResponse",
              new[]
              {
                new ActionParameterInfo("referralDefinitionId", typeof(HiXObjectReference), referralDefinitionId),
                new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
              },
              typeof(ExchangeCollection),
              null
            );
            return (ExchangeCollection) _workFunc(actionInfo);
        }

        /// <summary>
        /// The type reference is marked AllowNull, and a null is forwarded as the value unchanged.
        /// Each bool? filter is boxed when stored: a null bool? becomes a null object and true or
        /// false becomes a boxed bool. Each filter can therefore send three states, while the
        /// recorded type stays bool?.
        /// </summary>
        public ExchangeCollection GetReferralDefinitions
        (
          [HiXClassId("WEBAGEN_AGVRWTYP")] [HiXParameter(AllowNull = true)] HiXObjectReference referralTypeId,
          bool? plannableByPatient,
          bool? plannableByCaregiver,
          ServiceQueryOptions options
        )
        {
            var actionInfo = new ActionInfo
            (
              "GetReferralDefinitions",
              "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetReferralDefinitions",
              "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetReferralDefinitionsResponse",
              new[]
              {
                new ActionParameterInfo("referralTypeId", typeof(HiXObjectReference), referralTypeId),
                new ActionParameterInfo("plannableByPatient", typeof(bool?), plannableByPatient),
                new ActionParameterInfo("plannableByCaregiver", typeof(bool?), plannableByCaregiver),
                new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
              },
              typeof(ExchangeCollection),
              null
            );
            return (ExchangeCollection) _workFunc(actionInfo);
        }

        /// <summary>
        /// searchText is marked AllowNull. Null or empty text is forwarded as given, with no
        /// trimming or length check here.
        /// </summary>
        public ExchangeCollection SearchReferralDefinitions
        (
          [HiXParameter(AllowNull = true)] string searchText,
          ServiceQueryOptions options
        )
        {
            var actionInfo = new ActionInfo
            (
              "SearchReferralDefinitions",
              "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/SearchReferralDefinitions",
              "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/SearchReferralDefinitionsResponse",
              new[]
              {
                new ActionParameterInfo("searchText", typeof(string), searchText),
                new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
              },
              typeof(ExchangeCollection),
              null
            );
            return (ExchangeCollection) _workFunc(actionInfo);
        }

        /// <summary>
        /// Mirrors GetReferralDefinitions with a category reference in place of a type reference.
        /// The entries follow the same order as the signature: category, patient flag, caregiver
        /// flag, options.
        /// </summary>
        public ExchangeCollection GetReferralDefinitionsByCategory
        (
          [HiXClassId("WEBAGEN_AGVRWCAT")] [HiXParameter(AllowNull = true)] HiXObjectReference categoryId,
          bool? plannableByPatient,
          bool? plannableByCaregiver,
          ServiceQueryOptions options
        )
        {
            var actionInfo = new ActionInfo
            (
              "GetReferralDefinitionsByCategory",
              "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetReferralDefinitionsByCategory",
              "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetReferralDefinitionsByCategoryResponse",
              new[]
              {
                new ActionParameterInfo("categoryId", typeof(HiXObjectReference), categoryId),
                new ActionParameterInfo("plannableByPatient", typeof(bool?), plannableByPatient),
                new ActionParameterInfo("plannableByCaregiver", typeof(bool?), plannableByCaregiver),
                new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
              },
              typeof(ExchangeCollection),
              null
            );
            return (ExchangeCollection) _workFunc(actionInfo);
        }

        /// <summary>
        /// Takes six parameters: the nullable type reference, the two plannable filters, two more
        /// bool? switches tied by name to a formatter, and options. Each flag is forwarded on its
        /// own. For example, plannableByPatient true with usePlannableByPatientInFormatter null
        /// sends a boxed true and a null.
        /// </summary>
        public ExchangeCollection GetReferralDefinitionsWithFormatterPlanRights
        (
          [HiXClassId("WEBAGEN_AGVRWTYP")] [HiXParameter(AllowNull = true)] HiXObjectReference referralTypeId,
          bool? plannableByPatient,
          bool? plannableByCaregiver,
          bool? usePlannableByPatientInFormatter,
          bool? usePlannableByCaregiverInFormatter,
          ServiceQueryOptions options
        )
        {
            var actionInfo = new ActionInfo
            (
              "GetReferralDefinitionsWithFormatterPlanRights",
              "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetReferralDefinitionsWithFormatterPlanRights",
              "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetReferralDefinitionsWithFormatterPlanRightsResponse",
              new[]
              {
                new ActionParameterInfo("referralTypeId", typeof(HiXObjectReference), referralTypeId),
                new ActionParameterInfo("plannableByPatient", typeof(bool?), plannableByPatient),
                new ActionParameterInfo("plannableByCaregiver", typeof(bool?), plannableByCaregiver),
                new ActionParameterInfo("usePlannableByPatientInFormatter", typeof(bool?), usePlannableByPatientInFormatter),
                new ActionParameterInfo("usePlannableByCaregiverInFormatter", typeof(bool?), usePlannableByCaregiverInFormatter),
                new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
              },
              typeof(ExchangeCollection),
              null
            );
            return (ExchangeCollection) _workFunc(actionInfo);
        }

        /// <summary>
        /// Takes one plannable flag instead of separate patient and caregiver flags. A null flag is
        /// boxed to a null object, and true or false to a boxed bool.
        /// </summary>
        public ExchangeCollection GetReferralCategories
        (
          bool? plannable,
          ServiceQueryOptions options
        )
        {
            var actionInfo = new ActionInfo
            (
              "GetReferralCategories",
              "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetReferralCategories",
              "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetReferralCategoriesResponse",
              new[]
              {
                new ActionParameterInfo("plannable", typeof(bool?), plannable),
                new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
              },
              typeof(ExchangeCollection),
              null
            );
            return (ExchangeCollection) _workFunc(actionInfo);
        }

        /// <summary>
        /// The category reference carries a class id but no AllowNull attribute, unlike the filters
        /// on the definition queries. The proxy still forwards a null reference in either case.
        /// </summary>
        public ExchangeCollection GetReferralTypes
        (
          [HiXClassId("WEBAGEN_AGVRWCAT")] HiXObjectReference referralCategoryId,
          bool? plannable,
          ServiceQueryOptions options
        )
        {
            var actionInfo = new ActionInfo
            (
              "GetReferralTypes",
              "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetReferralTypes",
              "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetReferralTypesResponse",
              new[]
              {
                new ActionParameterInfo("referralCategoryId", typeof(HiXObjectReference), referralCategoryId),
                new ActionParameterInfo("plannable", typeof(bool?), plannable),
                new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
              },
              typeof(ExchangeCollection),
              null
            );
            return (ExchangeCollection) _workFunc(actionInfo);
        }

        /// <summary>
        /// Although the result is a set of locations, the only key passed is a referral definition
        /// reference, plus query options.
        /// </summary>
        public ExchangeCollection GetLocations
        (
          [HiXClassId("WEBAGEN_AGVRWVRG")] HiXObjectReference referralDefinitionId,
          ServiceQueryOptions options
        )
        {
            var actionInfo = new ActionInfo
            (
              "GetLocations",
              "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetLocations",
              "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetLocationsResponse",
              new[]
              {
                new ActionParameterInfo("referralDefinitionId", typeof(HiXObjectReference), referralDefinitionId),
                new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
              },
              typeof(ExchangeCollection),
              null
            );
            return (ExchangeCollection) _workFunc(actionInfo);
        }

        /// <summary>
        /// Takes two references. The definition has no AllowNull mark, while the location does, so
        /// a null location is forwarded as null in the second entry. The entries stay in the order
        /// definition, location, options.
        /// </summary>
        public ExchangeCollection GetSubAgendasForReferralDefinition
        (
          [HiXClassId("WEBAGEN_AGVRWVRG")] HiXObjectReference referralDefinitionId,
          [HiXClassId("AGENDA_AGENLOC")] [HiXParameter(AllowNull = true)] HiXObjectReference locationId,
          ServiceQueryOptions options
        )
        {
            var actionInfo = new ActionInfo
            (
              "GetSubAgendasForReferralDefinition",
              "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetSubAgendasForReferralDefinition",
              "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetSubAgendasForReferralDefinitionResponse",
              new[]
              {
                new ActionParameterInfo("referralDefinitionId", typeof(HiXObjectReference), referralDefinitionId),
                new ActionParameterInfo("locationId", typeof(HiXObjectReference), locationId),
                new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
              },
              typeof(ExchangeCollection),
              null
            );
            return (ExchangeCollection) _workFunc(actionInfo);
        }

        /// <summary>
        /// Takes no filter besides query options, so the parameter array holds a single options
        /// entry, as in GetAgendas.
        /// </summary>
        public ExchangeCollection GetSubAgendas(ServiceQueryOptions options)
        {
            var actionInfo = new ActionInfo
            (
              "GetSubAgendas",
              "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetSubAgendas",
              "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetSubAgendasResponse",
              new[]
              {
                new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
              },
              typeof(ExchangeCollection),
              null
            );
            return (ExchangeCollection) _workFunc(actionInfo);
        }

        /// <summary>
        /// Same shape as SearchReferralDefinitions, but for sub-agendas. A null or empty searchText
        /// goes out unchanged.
        /// </summary>
        public ExchangeCollection SearchSubAgendas
        (
          [HiXParameter(AllowNull = true)] string searchText,
          ServiceQueryOptions options
        )
        {
            var actionInfo = new ActionInfo
            (
              "SearchSubAgendas",
              "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/SearchSubAgendas",
              "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/SearchSubAgendasResponse",
              new[]
              {
                new ActionParameterInfo("searchText", typeof(string), searchText),
                new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
              },
              typeof(ExchangeCollection),
              null
            );
            return (ExchangeCollection) _workFunc(actionInfo);
        }

        /// <summary>
        /// The only member with a value-type result. The expected type is bool, and the final
        /// ActionInfo argument is false instead of the null used everywhere else. The planRights
        /// enum is boxed and recorded as AgendaServicePlanRights.
        /// </summary>
        public bool IsPlannableReferralDefinition
        (
          [HiXClassId("WEBAGEN_AGVRWVRG")] HiXObjectReference referralDefinitionId,
          AgendaServicePlanRights planRights
        )
        {
            var actionInfo = new ActionInfo
            (
              "IsPlannableReferralDefinition",
              "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/IsPlannableReferralDefinition",
              "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/IsPlannableReferralDefinitionResponse",
              new[]
              {
                new ActionParameterInfo("referralDefinitionId", typeof(HiXObjectReference), referralDefinitionId),
                new ActionParameterInfo("planRights", typeof(AgendaServicePlanRights), planRights)
              },
              typeof(bool),
              false
            );
            // This is an unboxing cast. A boxed bool yields its value, a null result throws
            // NullReferenceException, and any other type throws InvalidCastException. Unlike the
            // reference-type members, a null reply cannot pass through.
            return (bool) _workFunc(actionInfo);
        }

        /// <summary>
        /// Unfiltered listing that takes only query options. GetAppointmentMutationReasonsOfType is
        /// the variant that adds a type filter.
        /// </summary>
        public ExchangeCollection GetAppointmentMutationReasons(ServiceQueryOptions options)
        {
            var actionInfo = new ActionInfo
            (
              "GetAppointmentMutationReasons",
              "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetAppointmentMutationReasons",
              "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetAppointmentMutationReasonsResponse",
              new[]
              {
                new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
              },
              typeof(ExchangeCollection),
              null
            );
            return (ExchangeCollection) _workFunc(actionInfo);
        }

        /// <summary>
        /// Single lookup for an item of the collection returned by GetAppointmentMutationReasons,
        /// keyed by an AGENDA_MUTATIEREDEN reference.
        /// </summary>
        public ExchangeObject GetAppointmentMutationReason
        (
          [HiXClassId("AGENDA_MUTATIEREDEN")] HiXObjectReference appointmentMutationReasonId,
          ServiceViewOptions options
        )
        {
            var actionInfo = new ActionInfo
            (
              "GetAppointmentMutationReason",
              "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetAppointmentMutationReason",
              "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetAppointmentMutationReasonResponse",
              new[]
              {
                new ActionParameterInfo("appointmentMutationReasonId", typeof(HiXObjectReference), appointmentMutationReasonId),
                new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
              },
              typeof(ExchangeObject),
              null
            );
            return (ExchangeObject) _workFunc(actionInfo);
        }

        /// <summary>
        /// Category listing taking only query options. It pairs with
        /// GetAppointmentMutationReasonCategory below in the usual list-then-single pattern.
        /// </summary>
        public ExchangeCollection GetAppointmentMutationReasonCategories(ServiceQueryOptions options)
        {
            var actionInfo = new ActionInfo
            (
              "GetAppointmentMutationReasonCategories",
              "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetAppointmentMutationReasonCategories",
              "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetAppointmentMutationReasonCategoriesResponse",
              new[]
              {
                new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
              },
              typeof(ExchangeCollection),
              null
            );
            return (ExchangeCollection) _workFunc(actionInfo);
        }

        /// <summary>
        /// Single category lookup by reference with view options. Because the parameter name is
        /// long, its entry string must match that full name exactly.
        /// </summary>
        public ExchangeObject GetAppointmentMutationReasonCategory
        (
          [HiXClassId("AGENDA_MUTREDENCAT")] HiXObjectReference appointmentMutationReasonCategoryId,
          ServiceViewOptions options
        )
        {
            var actionInfo = new ActionInfo
            (
              "GetAppointmentMutationReasonCategory",
              "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetAppointmentMutationReasonCategory",
              "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetAppointmentMutationReasonCategoryResponse",
              new[]
              {
                new ActionParameterInfo("appointmentMutationReasonCategoryId", typeof(HiXObjectReference), appointmentMutationReasonCategoryId),
                new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
              },
              typeof(ExchangeObject),
              null
            );
            return (ExchangeObject) _workFunc(actionInfo);
        }

        /// <summary>
        /// Lists consult types with only query options as input.
        /// </summary>
        public ExchangeCollection GetConsultTypes(ServiceQueryOptions options)
        {
            var actionInfo = new ActionInfo
            (
              "GetConsultTypes",
              "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetConsultTypes",
              "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetConsultTypesResponse",
              new[]
              {
                new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
              },
              typeof(ExchangeCollection),
              null
            );
            return (ExchangeCollection) _workFunc(actionInfo);
        }

        /// <summary>
        /// The reference parameter is named consultType, with no Id suffix, and that exact name is
        /// what goes into its ActionParameterInfo.
        /// </summary>
        public ExchangeObject GetConsultType
        (
          [HiXClassId("AGENDA_CONSULTTYPE")] HiXObjectReference consultType,
          ServiceViewOptions options
        )
        {
            var actionInfo = new ActionInfo
            (
              "GetConsultType",
              "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetConsultType",
              "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetConsultTypeResponse",
              new[]
              {
                new ActionParameterInfo("consultType", typeof(HiXObjectReference), consultType),
                new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
              },
              typeof(ExchangeObject),
              null
            );
            return (ExchangeObject) _workFunc(actionInfo);
        }

        /// <summary>
        /// Lists contact types. Its shape is identical to GetConsultTypes apart from the operation
        /// name and action strings.
        /// </summary>
        public ExchangeCollection GetContactTypes(ServiceQueryOptions options)
        {
            var actionInfo = new ActionInfo
            (
              "GetContactTypes",
              "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetContactTypes",
              "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetContactTypesResponse",
              new[]
              {
                new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
              },
              typeof(ExchangeCollection),
              null
            );
            return (ExchangeCollection) _workFunc(actionInfo);
        }

        /// <summary>
        /// Like GetConsultType, the reference is named without an Id suffix, as contactType, in
        /// both the signature and the entry.
        /// </summary>
        public ExchangeObject GetContactType
        (
          [HiXClassId("AGENDA_CONTACTTYPE")] HiXObjectReference contactType,
          ServiceViewOptions options
        )
        {
            var actionInfo = new ActionInfo
            (
              "GetContactType",
              "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetContactType",
              "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetContactTypeResponse",
              new[]
              {
                new ActionParameterInfo("contactType", typeof(HiXObjectReference), contactType),
                new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
              },
              typeof(ExchangeObject),
              null
            );
            return (ExchangeObject) _workFunc(actionInfo);
        }

        /// <summary>
        /// The enum filter is boxed as its enum type and recorded as AppointmentMutationReasonType.
        /// Any integer cast to the enum, including values the enum does not define, is forwarded as
        /// is.
        /// </summary>
        public ExchangeCollection GetAppointmentMutationReasonsOfType
        (
          AppointmentMutationReasonType filterType,
          ServiceQueryOptions options
        )
        {
            var actionInfo = new ActionInfo
            (
              "GetAppointmentMutationReasonsOfType",
              "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetAppointmentMutationReasonsOfType",
              "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetAppointmentMutationReasonsOfTypeResponse",
              new[]
              {
                new ActionParameterInfo("filterType", typeof(AppointmentMutationReasonType), filterType),
                new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
              },
              typeof(ExchangeCollection),
              null
            );
            return (ExchangeCollection) _workFunc(actionInfo);
        }

        /// <summary>
        /// Single lookup keyed by an AGENDA_AFSPCODE reference with view options. Like the other
        /// reference-returning members, a null reply becomes a null ExchangeObject.
        /// </summary>
        public ExchangeObject GetAppointmentCode
        (
          [HiXClassId("AGENDA_AFSPCODE")] HiXObjectReference appointmentCodeId,
          ServiceViewOptions options
        )
        {
            var actionInfo = new ActionInfo
            (
              "GetAppointmentCode",
              "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetAppointmentCode",
              "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaConfigurationService/GetAppointmentCodeResponse",
              new[]
              {
                new ActionParameterInfo("appointmentCodeId", typeof(HiXObjectReference), appointmentCodeId),
                new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
              },
              typeof(ExchangeObject),
              null
            );
            return (ExchangeObject) _workFunc(actionInfo);
        }
    }
}
