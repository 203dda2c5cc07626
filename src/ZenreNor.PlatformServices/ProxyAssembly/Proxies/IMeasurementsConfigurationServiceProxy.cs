/*
 * Turns each call on the measurements configuration service contract into a description of the
 * operation and hands it to a delegate supplied by the caller, which does the work and returns the
 * raw result. The static NewProxyDelegate and NewProxy pair lets other code create instances
 * through a CreateServiceProxyDelegate without naming this class. The constructor only stores the
 * two delegates it is given. Every contract method follows the same path: pack the operation name,
 * the request and response action URIs, each argument with its declared type, and the expected
 * result type into an ActionInfo, call _workFunc once, and cast what comes back. The fields are
 * readonly and nothing else is stored, so repeated calls in any order see the same proxy state.
 */
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Measurements.Contracts.Enums;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    /// <summary>
    /// ServiceProxy implementatie van de service interface IMeasurementsConfigurationService.
    /// </summary>
    public sealed class IMeasurementsConfigurationServiceProxy : ZenreNor.PlatformServices.Measurements.Contracts.IMeasurementsConfigurationService, ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy
    {
        /// <summary>
        /// Synchronous worker that receives each ActionInfo built below and returns the result as a
        /// plain object. All the contract methods here go through it, so it must hold a delegate
        /// before the first operation is called. It is assigned once, in the constructor.
        /// </summary>
        private readonly Func<ActionInfo, object> _workFunc;
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;
        /// <summary>
        /// Factory hook for code that builds proxies generically, by delegate rather than by naming
        /// this class.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            // The method group converts to CreateServiceProxyDelegate only because NewProxy's
            // parameter list and return type fit that delegate, so changing NewProxy's signature
            // would stop this line compiling.
            return NewProxy;
        }
        /// <summary>
        /// Wraps the constructor behind the IServiceProxy return type, so a caller gets the proxy
        /// only as that interface and has to cast it to IMeasurementsConfigurationService to reach
        /// the operations.
        /// </summary>
        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            return new IMeasurementsConfigurationServiceProxy(workFunc, workAsyncFunc);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public IMeasurementsConfigurationServiceProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            // Neither delegate is checked for null here. A null _workFunc only shows up on the
            // first operation call, as a NullReferenceException when the delegate is invoked.
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }

        /// <summary>
        /// Fetches one object by reference. The HiXClassId attribute on templateId is metadata on
        /// the signature that this method doesn't read, and the reference is forwarded exactly as
        /// given, null included.
        /// </summary>
        public Shared.Protocol.ExchangeObject GetTemplate([Shared.Protocol.HiXClassId("METINGEN_PARSJABL")] Shared.Protocol.HiXObjectReference templateId, Shared.Protocol.ServiceViewOptions options)
        {
            // Builds the description of the call: operation name, the action URI for the request,
            // the action URI for the response, the arguments in the order of the signature, each
            // with its declared type, and ExchangeObject as the result type.
            ActionInfo invokeInfo = new ActionInfo(
                "GetTemplate",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetTemplate",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetTemplateResponse",
                new [] {
                    new ActionParameterInfo("templateId", typeof(Shared.Protocol.HiXObjectReference), templateId),
                    new ActionParameterInfo("options", typeof(Shared.Protocol.ServiceViewOptions), options)},
                typeof(Shared.Protocol.ExchangeObject), null);
            // Runs the call through the worker and casts the object it returns. A value of any
            // other type throws InvalidCastException here, after the worker has already finished.
            return ((Shared.Protocol.ExchangeObject)(_workFunc(invokeInfo)));
        }

        /// <summary>
        /// Same shape as GetTemplate, but it names the GetCombinedTemplate operation and carries a
        /// different HiXClassId on templateId. The parameter name strings below are typed by hand,
        /// so renaming the C# parameter does not update them.
        /// </summary>
        public Shared.Protocol.ExchangeObject GetCombinedTemplate([Shared.Protocol.HiXClassId("METINGEN_SJABVERZ")] Shared.Protocol.HiXObjectReference templateId, Shared.Protocol.ServiceViewOptions options)
        {
            ActionInfo invokeInfo = new ActionInfo(
                "GetCombinedTemplate",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetCombinedTemplate",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetCombinedTemplateResponse",
                new [] {
                    new ActionParameterInfo("templateId", typeof(Shared.Protocol.HiXObjectReference), templateId),
                    new ActionParameterInfo("options", typeof(Shared.Protocol.ServiceViewOptions), options)},
                typeof(Shared.Protocol.ExchangeObject), null);
            // The typeof(ExchangeObject) passed to ActionInfo and this cast name the same type and
            // have to change together.
            return ((Shared.Protocol.ExchangeObject)(_workFunc(invokeInfo)));
        }

        /// <summary>
        /// Collection query. With only the query options as argument, the parameter array holds one
        /// entry, and the worker's result must be an ExchangeCollection rather than an
        /// ExchangeObject.
        /// </summary>
        public Shared.Protocol.ExchangeCollection GetTemplates(Shared.Protocol.ServiceQueryOptions options)
        {
            ActionInfo invokeInfo = new ActionInfo(
                "GetTemplates",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetTemplates",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetTemplatesResponse",
                new [] { new ActionParameterInfo("options", typeof(Shared.Protocol.ServiceQueryOptions), options) },
                typeof(Shared.Protocol.ExchangeCollection), null);
            return ((Shared.Protocol.ExchangeCollection)(_workFunc(invokeInfo)));
        }

        /// <summary>
        /// searchText is marked AllowNull on the signature. This method passes it on unchanged, so
        /// a null or empty string reaches the worker as that value, with no check or trimming here.
        /// </summary>
        public Shared.Protocol.ExchangeCollection SearchTemplates([Shared.Protocol.HiXParameter(AllowNull = true)] string searchText, Shared.Protocol.ServiceQueryOptions options)
        {
            ActionInfo invokeInfo = new ActionInfo(
                "SearchTemplates",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/SearchTemplates",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/SearchTemplatesResponse",
                new [] {
                    new ActionParameterInfo("searchText", typeof(string), searchText),
                    new ActionParameterInfo("options", typeof(Shared.Protocol.ServiceQueryOptions), options)},
                typeof(Shared.Protocol.ExchangeCollection), null);
            // The cast is the only conversion of the worker's result; the collection is handed
            // back as returned.
            return ((Shared.Protocol.ExchangeCollection)(_workFunc(invokeInfo)));
        }

        /// <summary>
        /// Mirrors SearchTemplates argument for argument. Only the operation name and its two
        /// action URIs differ, so a copy edit that misses one of the three strings would describe
        /// the call under mismatched names.
        /// </summary>
        public Shared.Protocol.ExchangeCollection SearchParameters([Shared.Protocol.HiXParameter(AllowNull = true)] string searchText, Shared.Protocol.ServiceQueryOptions options)
        {
            ActionInfo invokeInfo = new ActionInfo(
                "SearchParameters",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/SearchParameters",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/SearchParametersResponse",
                new [] {
                    new ActionParameterInfo("searchText", typeof(string), searchText),
                    new ActionParameterInfo("options", typeof(Shared.Protocol.ServiceQueryOptions), options)},
                typeof(Shared.Protocol.ExchangeCollection), null);
            return ((Shared.Protocol.ExchangeCollection)(_workFunc(invokeInfo)));
        }

        /// <summary>
        /// Query that takes only options. This method reads none of what the options hold and
        /// leaves it all to the worker.
        /// </summary>
        public Shared.Protocol.ExchangeCollection GetMeasurementInputTemplates(Shared.Protocol.ServiceQueryOptions options)
        {
            ActionInfo invokeInfo = new ActionInfo(
                "GetMeasurementInputTemplates",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetMeasurementInputTemplates",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetMeasurementInputTemplatesResponse",
                new [] { new ActionParameterInfo("options", typeof(Shared.Protocol.ServiceQueryOptions), options) },
                typeof(Shared.Protocol.ExchangeCollection), null);
            return ((Shared.Protocol.ExchangeCollection)(_workFunc(invokeInfo)));
        }

        /// <summary>
        /// Single-object lookup whose reference parameter is named templateId even though the
        /// operation is GetTemplateType. The string in the parameter list repeats that name
        /// exactly.
        /// </summary>
        public Shared.Protocol.ExchangeObject GetTemplateType([Shared.Protocol.HiXClassId("METINGEN_MEETKOPP")] Shared.Protocol.HiXObjectReference templateId, Shared.Protocol.ServiceViewOptions options)
        {
            ActionInfo invokeInfo = new ActionInfo(
                "GetTemplateType",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetTemplateType",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetTemplateTypeResponse",
                new [] {
                    new ActionParameterInfo("templateId", typeof(Shared.Protocol.HiXObjectReference), templateId),
                    new ActionParameterInfo("options", typeof(Shared.Protocol.ServiceViewOptions), options)},
                typeof(Shared.Protocol.ExchangeObject), null);
            return ((Shared.Protocol.ExchangeObject)(_workFunc(invokeInfo)));
        }

        /// <summary>
        /// Returns the collection form. As in every method here, the result type given to
        /// ActionInfo and the final cast must name the same type.
        /// </summary>
        public Shared.Protocol.ExchangeCollection GetTemplateTypes(Shared.Protocol.ServiceQueryOptions options)
        {
            ActionInfo invokeInfo = new ActionInfo(
                "GetTemplateTypes",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetTemplateTypes",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetTemplateTypesResponse",
                new [] { new ActionParameterInfo("options", typeof(Shared.Protocol.ServiceQueryOptions), options) },
                typeof(Shared.Protocol.ExchangeCollection), null);
            return ((Shared.Protocol.ExchangeCollection)(_workFunc(invokeInfo)));
        }

        /// <summary>
        /// Query that takes only options, like GetTemplateTypes. Nothing else goes into the
        /// parameter list.
        /// </summary>
        public Shared.Protocol.ExchangeCollection GetParameterCategories(Shared.Protocol.ServiceQueryOptions options)
        {
            ActionInfo invokeInfo = new ActionInfo(
                "GetParameterCategories",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetParameterCategories",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetParameterCategoriesResponse",
                new [] { new ActionParameterInfo("options", typeof(Shared.Protocol.ServiceQueryOptions), options) },
                typeof(Shared.Protocol.ExchangeCollection), null);
            return ((Shared.Protocol.ExchangeCollection)(_workFunc(invokeInfo)));
        }

        /// <summary>
        /// Unlike the template lookups, the reference argument is called objectId, and that is the
        /// name written into the parameter list.
        /// </summary>
        public Shared.Protocol.ExchangeObject GetParameter([Shared.Protocol.HiXClassId("METINGEN_PARAMS")] Shared.Protocol.HiXObjectReference objectId, Shared.Protocol.ServiceViewOptions options)
        {
            ActionInfo invokeInfo = new ActionInfo(
                "GetParameter",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetParameter",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetParameterResponse",
                new [] {
                    new ActionParameterInfo("objectId", typeof(Shared.Protocol.HiXObjectReference), objectId),
                    new ActionParameterInfo("options", typeof(Shared.Protocol.ServiceViewOptions), options)},
                typeof(Shared.Protocol.ExchangeObject), null);
            return ((Shared.Protocol.ExchangeObject)(_workFunc(invokeInfo)));
        }

        /// <summary>
        /// Collection counterpart of GetParameter. It takes options instead of a reference, so the
        /// array has a single entry.
        /// </summary>
        public Shared.Protocol.ExchangeCollection GetParameters(Shared.Protocol.ServiceQueryOptions options)
        {
            ActionInfo invokeInfo = new ActionInfo(
                "GetParameters",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetParameters",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetParametersResponse",
                new [] { new ActionParameterInfo("options", typeof(Shared.Protocol.ServiceQueryOptions), options) },
                typeof(Shared.Protocol.ExchangeCollection), null);
            return ((Shared.Protocol.ExchangeCollection)(_workFunc(invokeInfo)));
        }

        /// <summary>
        /// The enum argument is recorded with typeof(LinePositionType) as its declared type, so its
        /// type travels with the value once it is boxed into the parameter list. Any value of the
        /// enum, including numbers with no named member, is passed on without a check.
        /// </summary>
        public Shared.Protocol.ExchangeCollection GetAdministrationMethodsByLinePositionType(LinePositionType linePositionType, Shared.Protocol.ServiceQueryOptions options)
        {
            ActionInfo invokeInfo = new ActionInfo(
                "GetAdministrationMethodsByLinePositionType",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetAdministrationMethodsByLinePositionType",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetAdministrationMethodsByLinePositionTypeResponse",
                new [] {
                    new ActionParameterInfo("linePositionType", typeof(LinePositionType), linePositionType),
                    new ActionParameterInfo("options", typeof(Shared.Protocol.ServiceQueryOptions), options)},
                typeof(Shared.Protocol.ExchangeCollection), null);
            return ((Shared.Protocol.ExchangeCollection)(_workFunc(invokeInfo)));
        }

        /// <summary>
        /// The argument is named queryOptions here, not options, and the parameter list uses that
        /// same string. Renaming it to match the other queries means changing both the C# parameter
        /// and the string.
        /// </summary>
        public Shared.Protocol.ExchangeCollection GetInputTemplates(Shared.Protocol.ServiceQueryOptions queryOptions)
        {
            ActionInfo invokeInfo = new ActionInfo(
                "GetInputTemplates",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetInputTemplates",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetInputTemplatesResponse",
                new [] { new ActionParameterInfo("queryOptions", typeof(Shared.Protocol.ServiceQueryOptions), queryOptions) },
                typeof(Shared.Protocol.ExchangeCollection), null);
            return ((Shared.Protocol.ExchangeCollection)(_workFunc(invokeInfo)));
        }

        /// <summary>
        /// Uses the queryOptions name as well, so the same rule holds: the C# parameter and the
        /// name string must stay in step.
        /// </summary>
        public Shared.Protocol.ExchangeCollection GetMyDefaultInputTemplates(Shared.Protocol.ServiceQueryOptions queryOptions)
        {
            ActionInfo invokeInfo = new ActionInfo(
                "GetMyDefaultInputTemplates",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetMyDefaultInputTemplates",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetMyDefaultInputTemplatesResponse",
                new [] { new ActionParameterInfo("queryOptions", typeof(Shared.Protocol.ServiceQueryOptions), queryOptions) },
                typeof(Shared.Protocol.ExchangeCollection), null);
            return ((Shared.Protocol.ExchangeCollection)(_workFunc(invokeInfo)));
        }

        /// <summary>
        /// Query that takes only options and returns a collection. It has the same single-entry
        /// parameter list as GetFluidLossPositions and GetAdministrationTypes.
        /// </summary>
        public Shared.Protocol.ExchangeCollection GetMyFluidAdministrationDefinitions(Shared.Protocol.ServiceQueryOptions options)
        {
            ActionInfo invokeInfo = new ActionInfo(
                "GetMyFluidAdministrationDefinitions",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetMyFluidAdministrationDefinitions",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetMyFluidAdministrationDefinitionsResponse",
                new [] { new ActionParameterInfo("options", typeof(Shared.Protocol.ServiceQueryOptions), options) },
                typeof(Shared.Protocol.ExchangeCollection), null);
            return ((Shared.Protocol.ExchangeCollection)(_workFunc(invokeInfo)));
        }

        /// <summary>
        /// Single-object lookup with the reference named administrationDefinitionId. That name and
        /// the HiXClassId attribute go with this operation only.
        /// </summary>
        public Shared.Protocol.ExchangeObject GetFluidAdministrationDefinition([Shared.Protocol.HiXClassId("METINGEN_INVFBIN")] Shared.Protocol.HiXObjectReference administrationDefinitionId, Shared.Protocol.ServiceViewOptions options)
        {
            ActionInfo invokeInfo = new ActionInfo(
                "GetFluidAdministrationDefinition",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetFluidAdministrationDefinition",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetFluidAdministrationDefinitionResponse",
                new [] {
                    new ActionParameterInfo("administrationDefinitionId", typeof(Shared.Protocol.HiXObjectReference), administrationDefinitionId),
                    new ActionParameterInfo("options", typeof(Shared.Protocol.ServiceViewOptions), options)},
                typeof(Shared.Protocol.ExchangeObject), null);
            return ((Shared.Protocol.ExchangeObject)(_workFunc(invokeInfo)));
        }

        /// <summary>
        /// Query that takes only options. The worker's result is cast to ExchangeCollection, as in
        /// the other list queries.
        /// </summary>
        public Shared.Protocol.ExchangeCollection GetFluidLossPositions(Shared.Protocol.ServiceQueryOptions options)
        {
            ActionInfo invokeInfo = new ActionInfo(
                "GetFluidLossPositions",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetFluidLossPositions",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetFluidLossPositionsResponse",
                new [] { new ActionParameterInfo("options", typeof(Shared.Protocol.ServiceQueryOptions), options) },
                typeof(Shared.Protocol.ExchangeCollection), null);
            return ((Shared.Protocol.ExchangeCollection)(_workFunc(invokeInfo)));
        }

        /// <summary>
        /// Same shape as GetMyFluidAdministrationDefinitions, but for the fluid loss side. Only the
        /// operation name and action URIs differ.
        /// </summary>
        public Shared.Protocol.ExchangeCollection GetMyFluidLossDefinitions(Shared.Protocol.ServiceQueryOptions options)
        {
            ActionInfo invokeInfo = new ActionInfo(
                "GetMyFluidLossDefinitions",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetMyFluidLossDefinitions",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetMyFluidLossDefinitionsResponse",
                new [] { new ActionParameterInfo("options", typeof(Shared.Protocol.ServiceQueryOptions), options) },
                typeof(Shared.Protocol.ExchangeCollection), null);
            return ((Shared.Protocol.ExchangeCollection)(_workFunc(invokeInfo)));
        }

        /// <summary>
        /// Single-object lookup whose reference is named fluidLossDefinitionId. The worker gets
        /// that name, the HiXObjectReference type and the value as given.
        /// </summary>
        public Shared.Protocol.ExchangeObject GetFluidLossDefinition([Shared.Protocol.HiXClassId("METINGEN_INVFBOUT")] Shared.Protocol.HiXObjectReference fluidLossDefinitionId, Shared.Protocol.ServiceViewOptions options)
        {
            ActionInfo invokeInfo = new ActionInfo(
                "GetFluidLossDefinition",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetFluidLossDefinition",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetFluidLossDefinitionResponse",
                new [] {
                    new ActionParameterInfo("fluidLossDefinitionId", typeof(Shared.Protocol.HiXObjectReference), fluidLossDefinitionId),
                    new ActionParameterInfo("options", typeof(Shared.Protocol.ServiceViewOptions), options)},
                typeof(Shared.Protocol.ExchangeObject), null);
            return ((Shared.Protocol.ExchangeObject)(_workFunc(invokeInfo)));
        }

        /// <summary>
        /// Takes two optional filters before the options: a collection reference and a single
        /// reference, both marked AllowNull. Either may be null and is passed on as null, so the
        /// worker always receives three entries, in the order inputTemplateIds, fluidLossTypeId,
        /// options.
        /// </summary>
        public Shared.Protocol.ExchangeCollection GetFluidLossDefinitions([Shared.Protocol.HiXClassId("METINGEN_INVSJABL")][Shared.Protocol.HiXParameter(AllowNull = true)] Shared.Protocol.HiXCollectionReference inputTemplateIds, [Shared.Protocol.HiXClassId("METINGEN_TYPFBOUT")][Shared.Protocol.HiXParameter(AllowNull = true)] Shared.Protocol.HiXObjectReference fluidLossTypeId, Shared.Protocol.ServiceQueryOptions options)
        {
            ActionInfo invokeInfo = new ActionInfo(
                "GetFluidLossDefinitions",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetFluidLossDefinitions",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetFluidLossDefinitionsResponse",
                new [] {
                    new ActionParameterInfo("inputTemplateIds", typeof(Shared.Protocol.HiXCollectionReference), inputTemplateIds),
                    new ActionParameterInfo("fluidLossTypeId", typeof(Shared.Protocol.HiXObjectReference), fluidLossTypeId),
                    new ActionParameterInfo("options", typeof(Shared.Protocol.ServiceQueryOptions), options)},
                typeof(Shared.Protocol.ExchangeCollection), null);
            // A null filter does not change the result type. The worker's answer is still cast to
            // ExchangeCollection.
            return ((Shared.Protocol.ExchangeCollection)(_workFunc(invokeInfo)));
        }

        /// <summary>
        /// Carries only the collection filter, so the list has two entries. inputTemplateIds has
        /// the same HiXClassId and AllowNull attributes as in GetFluidLossDefinitions, and null is
        /// forwarded unchanged.
        /// </summary>
        public Shared.Protocol.ExchangeCollection GetFluidLossTypesForInputTemplates([Shared.Protocol.HiXClassId("METINGEN_INVSJABL")][Shared.Protocol.HiXParameter(AllowNull = true)] Shared.Protocol.HiXCollectionReference inputTemplateIds, Shared.Protocol.ServiceQueryOptions options)
        {
            ActionInfo invokeInfo = new ActionInfo(
                "GetFluidLossTypesForInputTemplates",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetFluidLossTypesForInputTemplates",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetFluidLossTypesForInputTemplatesResponse",
                new [] {
                    new ActionParameterInfo("inputTemplateIds", typeof(Shared.Protocol.HiXCollectionReference), inputTemplateIds),
                    new ActionParameterInfo("options", typeof(Shared.Protocol.ServiceQueryOptions), options)},
                typeof(Shared.Protocol.ExchangeCollection), null);
            return ((Shared.Protocol.ExchangeCollection)(_workFunc(invokeInfo)));
        }

        /// <summary>
        /// Query that takes only options, with the same single-entry parameter list as
        /// GetFluidLossPositions.
        /// </summary>
        public Shared.Protocol.ExchangeCollection GetAdministrationTypes(Shared.Protocol.ServiceQueryOptions options)
        {
            ActionInfo invokeInfo = new ActionInfo(
                "GetAdministrationTypes",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetAdministrationTypes",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetAdministrationTypesResponse",
                new [] { new ActionParameterInfo("options", typeof(Shared.Protocol.ServiceQueryOptions), options) },
                typeof(Shared.Protocol.ExchangeCollection), null);
            return ((Shared.Protocol.ExchangeCollection)(_workFunc(invokeInfo)));
        }

        /// <summary>
        /// Last query that takes only options. It builds its ActionInfo the same way as the other
        /// list queries.
        /// </summary>
        public Shared.Protocol.ExchangeCollection GetActiveLocationCouplings(Shared.Protocol.ServiceQueryOptions options)
        {
            ActionInfo invokeInfo = new ActionInfo(
                "GetActiveLocationCouplings",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetActiveLocationCouplings",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetActiveLocationCouplingsResponse",
                new [] { new ActionParameterInfo("options", typeof(Shared.Protocol.ServiceQueryOptions), options) },
                typeof(Shared.Protocol.ExchangeCollection), null);
            // The worker is called once per method and nothing is cached, so calling this again
            // asks the worker again.
            return ((Shared.Protocol.ExchangeCollection)(_workFunc(invokeInfo)));
        }
    }
}
