/*
 * Turns each call on the radiology service interface into a description of the remote operation
 * and hands it to an async delegate supplied at construction. The method then casts whatever the
 * delegate's task yields to that method's declared result type. Every public method takes the same
 * two steps. First it builds an ActionInfo holding the operation name, the action and reply
 * strings, one ActionParameterInfo per argument in signature order, and the expected result type.
 * Then it awaits the delegate and casts. The class holds no mutable state beyond the two delegates
 * fixed in the constructor, so its methods can be called in any order.
 */
using System;
using System.Threading.Tasks;

using ZenreNor.PlatformServices.Radiology.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    ///ProxyImplementationStart
    public sealed class IRadiologyServiceAsyncProxy : IRadiologyServiceAsync, IServiceProxy
    {
        private readonly Func<ActionInfo, object> _workFunc;
        /// <summary>
        /// Every interface method in this class awaits this delegate with its ActionInfo. The task
        /// it returns must yield an instance of that method's declared result type, or null;
        /// anything else makes the cast after the await throw InvalidCastException.
        /// </summary>
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

        /// <summary>
        /// Exposes the factory as a CreateServiceProxyDelegate. The method group NewProxy converts
        /// only because it is compatible with that delegate type, so changing NewProxy's parameters
        /// or return type breaks this line at compile time.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate() => NewProxy;

        /// <summary>
        /// Returns a fresh proxy on each call and passes both delegates through unchanged. The
        /// result is typed as IServiceProxy, so code holding only the factory never needs the
        /// concrete class.
        /// </summary>
        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc) => new IRadiologyServiceAsyncProxy(workFunc, workAsyncFunc);

        /// <summary>
        /// No argument checks are made here. A null delegate is stored as is and only shows up as a
        /// NullReferenceException, captured in the returned task, when a method first invokes it.
        /// </summary>
        public IRadiologyServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            // Both fields are readonly, so the delegates assigned here stay fixed for the proxy's
            // whole lifetime.
            this._workFunc = workFunc;
            this._workAsyncFunc = workAsyncFunc;
        }

        /// <summary>
        /// Every method below has the same shape. The name string is the C# method name including
        /// its Async suffix, while the action string drops the suffix, and the reply string is the
        /// action string plus Response. Here the operation is GetRadiologyProceduresAsync, the
        /// action ends in the segment GetRadiologyProcedures and the reply in
        /// GetRadiologyProceduresResponse.
        /// </summary>
        public async Task<ExchangeCollection> GetRadiologyProceduresAsync(int delayInNumbersOfDays, ServiceQueryOptions options)
        {
            // Entry names must equal this method's parameter names, here delayInNumbersOfDays with
            // the plural Numbers. The recorded types are the static parameter types, not
            // value.GetType(), so a null options still records ServiceQueryOptions.
            var actionInfo = new ActionInfo(
                    "GetRadiologyProceduresAsync",
                    @"http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetRadiologyProcedures",
                    @"http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetRadiologyProceduresResponse",
                    new[]
                    {
                        new ActionParameterInfo("delayInNumbersOfDays", typeof(int), delayInNumbersOfDays),
                        new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                    },
                    typeof(ExchangeCollection)
                , null);

            // ConfigureAwait(false) lets the cast run on whichever thread completes the task
            // instead of the caller's synchronization context; without it, a caller blocking on
            // this task from a single-threaded context could deadlock. A null result casts to
            // null, and any other non-ExchangeCollection result throws InvalidCastException inside
            // the returned task.
            return (ExchangeCollection)await _workAsyncFunc(actionInfo)
                .ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// Same inputs and result type as GetRadiologyProceduresAsync, but under a different
        /// action. The parameter here is delayInNumberOfDays with the singular Number, and the
        /// recorded name follows this spelling rather than the plural used by several other
        /// methods.
        /// </summary>
        public async Task<ExchangeCollection> GetPatientNotDeletedRadiologyProceduresAsync(int delayInNumberOfDays, ServiceQueryOptions options)
        {
            // The int is boxed into its parameter entry unchanged; zero, negative or very large
            // day counts all pass through, since the proxy applies no range check.
            var actionInfo = new ActionInfo(
                    "GetPatientNotDeletedRadiologyProceduresAsync",
                    @"http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetPatientNotDeletedRadiologyProcedures",
                    @"http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetPatientNotDeletedRadiologyProceduresResponse",
                    new[]
                    {
                        new ActionParameterInfo("delayInNumberOfDays", typeof(int), delayInNumberOfDays),
                        new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                    },
                    typeof(ExchangeCollection)
                , null);

            // Anything thrown synchronously by the delegate, or by the ActionInfo constructor
            // above, surfaces through the returned task rather than from the call itself, because
            // both run inside the async method body.
            return (ExchangeCollection)await _workAsyncFunc(actionInfo)
                .ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// The HiXClassId attribute is metadata on the parameter; nothing in this body reads it, so
        /// it never becomes part of the ActionInfo.
        /// </summary>
        public async Task<ExchangeCollection> GetFunctionProceduresAsync(int delayInNumberOfDays, [HiXClassId("FUNCTIE_FUNCAFD")] HiXCollectionReference functionDepartments, ServiceQueryOptions options)
        {
            // Three entries are recorded in signature order: delay, department collection,
            // options. Any consumer that maps entries by position relies on this order staying
            // aligned with the signature.
            var actionInfo = new ActionInfo(
                    "GetFunctionProceduresAsync",
                    @"http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetFunctionProcedures",
                    @"http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetFunctionProceduresResponse",
                    new[]
                    {
                        new ActionParameterInfo("delayInNumberOfDays", typeof(int), delayInNumberOfDays),
                        new ActionParameterInfo("functionDepartments", typeof(HiXCollectionReference), functionDepartments),
                        new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                    },
                    typeof(ExchangeCollection)
                , null);

            // The typeof(ExchangeCollection) recorded above and this cast must name the same type;
            // changing one without the other leaves the declared result and the actual cast out of
            // step.
            return (ExchangeCollection)await _workAsyncFunc(actionInfo)
                .ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// Mirrors GetFunctionProceduresAsync with the same three parameters, attribute and result
        /// type. The operation name and the two action strings are the only things in the
        /// ActionInfo that distinguish the two requests.
        /// </summary>
        public async Task<ExchangeCollection> GetPatientNotDeletedFunctionProceduresAsync(int delayInNumberOfDays, [HiXClassId("FUNCTIE_FUNCAFD")] HiXCollectionReference functionDepartments, ServiceQueryOptions options)
        {
            // As with every ActionInfo built in this class, the constructor's last argument is
            // null.
            var actionInfo = new ActionInfo(
                    "GetPatientNotDeletedFunctionProceduresAsync",
                    @"http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetPatientNotDeletedFunctionProcedures",
                    @"http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetPatientNotDeletedFunctionProceduresResponse",
                    new[]
                    {
                        new ActionParameterInfo("delayInNumberOfDays", typeof(int), delayInNumberOfDays),
                        new ActionParameterInfo("functionDepartments", typeof(HiXCollectionReference), functionDepartments),
                        new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                    },
                    typeof(ExchangeCollection)
                , null);

            return (ExchangeCollection)await _workAsyncFunc(actionInfo)
                .ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// This is a single-object fetch, so the result type switches to ExchangeObject and the
        /// options to ServiceViewOptions. Both the recorded typeof entry and the cast follow that
        /// switch.
        /// </summary>
        public async Task<ExchangeObject> GetRadiologyProcedureAsync([HiXClassId("RONTGEN_RONTVERR")] HiXObjectReference procedureId, ServiceViewOptions options)
        {
            // The procedure reference is recorded as HiXObjectReference, and a null reference is
            // wrapped as is, because no check runs before the delegate.
            var actionInfo = new ActionInfo(
                    "GetRadiologyProcedureAsync",
                    @"http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetRadiologyProcedure",
                    @"http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetRadiologyProcedureResponse",
                    new[]
                    {
                        new ActionParameterInfo("procedureId", typeof(HiXObjectReference), procedureId),
                        new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
                    },
                    typeof(ExchangeObject)
                , null);

            // As in the collection methods, a result of another type throws InvalidCastException
            // only once awaited, after the delegate's work has already completed.
            return (ExchangeObject)await _workAsyncFunc(actionInfo)
                .ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// Same shape as GetRadiologyProcedureAsync. The id carries a different class-id attribute
        /// and is recorded under the name examinationId.
        /// </summary>
        public async Task<ExchangeObject> GetRadiologyExaminationAsync([HiXClassId("RONTGEN_RONTGEN")] HiXObjectReference examinationId, ServiceViewOptions options)
        {
            var actionInfo = new ActionInfo(
                    "GetRadiologyExaminationAsync",
                    @"http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetRadiologyExamination",
                    @"http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetRadiologyExaminationResponse",
                    new[]
                    {
                        new ActionParameterInfo("examinationId", typeof(HiXObjectReference), examinationId),
                        new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
                    },
                    typeof(ExchangeObject)
                , null);

            return (ExchangeObject)await _workAsyncFunc(actionInfo)
                .ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// The WithDelay variants insert the int between the id and the options, so the recorded
        /// order is id, delay, options, exactly as in the signature.
        /// </summary>
        public async Task<ExchangeObject> GetRadiologyProcedureWithDelayAsync([HiXClassId("RONTGEN_RONTVERR")] HiXObjectReference procedureId, int delayInNumbersOfDays, ServiceViewOptions options)
        {
            // Example: procedureId R, delay 3 and options V give the entries (procedureId,
            // HiXObjectReference, R), (delayInNumbersOfDays, int, 3) and (options,
            // ServiceViewOptions, V).
            var actionInfo = new ActionInfo(
                    "GetRadiologyProcedureWithDelayAsync",
                    @"http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetRadiologyProcedureWithDelay",
                    @"http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetRadiologyProcedureWithDelayResponse",
                    new[]
                    {
                        new ActionParameterInfo("procedureId", typeof(HiXObjectReference), procedureId),
                        new ActionParameterInfo("delayInNumbersOfDays", typeof(int), delayInNumbersOfDays),
                        new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
                    },
                    typeof(ExchangeObject)
                , null);

            return (ExchangeObject)await _workAsyncFunc(actionInfo)
                .ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// Examination counterpart of GetRadiologyProcedureWithDelayAsync. Names and order of
        /// entries are identical except that examinationId replaces procedureId.
        /// </summary>
        public async Task<ExchangeObject> GetRadiologyExaminationWithDelayAsync([HiXClassId("RONTGEN_RONTGEN")] HiXObjectReference examinationId, int delayInNumbersOfDays, ServiceViewOptions options)
        {
            var actionInfo = new ActionInfo(
                    "GetRadiologyExaminationWithDelayAsync",
                    @"http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetRadiologyExaminationWithDelay",
                    @"http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetRadiologyExaminationWithDelayResponse",
                    new[]
                    {
                        new ActionParameterInfo("examinationId", typeof(HiXObjectReference), examinationId),
                        new ActionParameterInfo("delayInNumbersOfDays", typeof(int), delayInNumbersOfDays),
                        new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
                    },
                    typeof(ExchangeObject)
                , null);

            return (ExchangeObject)await _workAsyncFunc(actionInfo)
                .ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// Keyed by procedureId although the operation name speaks of an examination. The entry
        /// name follows the parameter, not the operation, and the result is an ExchangeObject.
        /// </summary>
        public async Task<ExchangeObject> GetRadiologyExaminationForProcedureAsync([HiXClassId("RONTGEN_RONTVERR")] HiXObjectReference procedureId, ServiceViewOptions options)
        {
            var actionInfo = new ActionInfo(
                    "GetRadiologyExaminationForProcedureAsync",
                    @"http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetRadiologyExaminationForProcedure",
                    @"http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetRadiologyExaminationForProcedureResponse",
                    new[]
                    {
                        new ActionParameterInfo("procedureId", typeof(HiXObjectReference), procedureId),
                        new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
                    },
                    typeof(ExchangeObject)
                , null);

            return (ExchangeObject)await _workAsyncFunc(actionInfo)
                .ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// Combines the ForProcedure and WithDelay patterns: three entries, procedureId,
        /// delayInNumbersOfDays and options, with an ExchangeObject result.
        /// </summary>
        public async Task<ExchangeObject> GetRadiologyExaminationForProcedureWithDelayAsync([HiXClassId("RONTGEN_RONTVERR")] HiXObjectReference procedureId, int delayInNumbersOfDays, ServiceViewOptions options)
        {
            var actionInfo = new ActionInfo(
                    "GetRadiologyExaminationForProcedureWithDelayAsync",
                    @"http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetRadiologyExaminationForProcedureWithDelay",
                    @"http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetRadiologyExaminationForProcedureWithDelayResponse",
                    new[]
                    {
                        new ActionParameterInfo("procedureId", typeof(HiXObjectReference), procedureId),
                        new ActionParameterInfo("delayInNumbersOfDays", typeof(int), delayInNumbersOfDays),
                        new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
                    },
                    typeof(ExchangeObject)
                , null);

            return (ExchangeObject)await _workAsyncFunc(actionInfo)
                .ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// Its parameter list, attribute and recorded entries match
        /// GetRadiologyProcedureWithDelayAsync, so the operation name and action strings alone
        /// separate the two requests.
        /// </summary>
        public async Task<ExchangeObject> GetFunctionProcedureWithDelayAsync([HiXClassId("RONTGEN_RONTVERR")] HiXObjectReference procedureId, int delayInNumbersOfDays, ServiceViewOptions options)
        {
            var actionInfo = new ActionInfo(
                    "GetFunctionProcedureWithDelayAsync",
                    @"http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetFunctionProcedureWithDelay",
                    @"http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetFunctionProcedureWithDelayResponse",
                    new[]
                    {
                        new ActionParameterInfo("procedureId", typeof(HiXObjectReference), procedureId),
                        new ActionParameterInfo("delayInNumbersOfDays", typeof(int), delayInNumbersOfDays),
                        new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
                    },
                    typeof(ExchangeObject)
                , null);

            return (ExchangeObject)await _workAsyncFunc(actionInfo)
                .ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// Identical in inputs and entries to GetRadiologyExaminationWithDelayAsync; only the
        /// operation name and action strings differ.
        /// </summary>
        public async Task<ExchangeObject> GetFunctionExaminationWithDelayAsync([HiXClassId("RONTGEN_RONTGEN")] HiXObjectReference examinationId, int delayInNumbersOfDays, ServiceViewOptions options)
        {
            var actionInfo = new ActionInfo(
                    "GetFunctionExaminationWithDelayAsync",
                    @"http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetFunctionExaminationWithDelay",
                    @"http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetFunctionExaminationWithDelayResponse",
                    new[]
                    {
                        new ActionParameterInfo("examinationId", typeof(HiXObjectReference), examinationId),
                        new ActionParameterInfo("delayInNumbersOfDays", typeof(int), delayInNumbersOfDays),
                        new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
                    },
                    typeof(ExchangeObject)
                , null);

            return (ExchangeObject)await _workAsyncFunc(actionInfo)
                .ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// A two-entry request like GetRadiologyExaminationForProcedureAsync. Adding a parameter
        /// means adding it to the signature and to this array in the same position, with the name
        /// string equal to the new parameter's name.
        /// </summary>
        public async Task<ExchangeObject> GetFunctionExaminationForProcedureAsync([HiXClassId("RONTGEN_RONTVERR")] HiXObjectReference procedureId, ServiceViewOptions options)
        {
            var actionInfo = new ActionInfo(
                    "GetFunctionExaminationForProcedureAsync",
                    @"http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetFunctionExaminationForProcedure",
                    @"http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetFunctionExaminationForProcedureResponse",
                    new[]
                    {
                        new ActionParameterInfo("procedureId", typeof(HiXObjectReference), procedureId),
                        new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
                    },
                    typeof(ExchangeObject)
                , null);

            return (ExchangeObject)await _workAsyncFunc(actionInfo)
                .ConfigureAwait(continueOnCapturedContext: false);
        }

        public async Task<ExchangeObject> GetFunctionExaminationForProcedureWithDelayAsync([HiXClassId("RONTGEN_RONTVERR")] HiXObjectReference procedureId, int delayInNumbersOfDays, ServiceViewOptions options)
        {
            var actionInfo = new ActionInfo(
                    "GetFunctionExaminationForProcedureWithDelayAsync",
                    @"http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetFunctionExaminationForProcedureWithDelay",
                    @"http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetFunctionExaminationForProcedureWithDelayResponse",
                    new[]
                    {
                        new ActionParameterInfo("procedureId", typeof(HiXObjectReference), procedureId),
                        new ActionParameterInfo("delayInNumbersOfDays", typeof(int), delayInNumbersOfDays),
                        new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
                    },
                    typeof(ExchangeObject)
                , null);

            return (ExchangeObject)await _workAsyncFunc(actionInfo)
                .ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// The same functionDefinitionId, with the same class-id attribute, is also the first
        /// argument of GetRequestTreeSubNodesFromRootNodeForFunctionDefinitionAsync below, which
        /// adds a node reference after it.
        /// </summary>
        public async Task<ExchangeCollection> GetRequestTreeRootNodesForFunctionDefinitionAsync([HiXClassId("RONTGEN_RONTAADF")] HiXObjectReference functionDefinitionId, ServiceQueryOptions options)
        {
            var actionInfo = new ActionInfo(
                    "GetRequestTreeRootNodesForFunctionDefinitionAsync",
                    @"http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetRequestTreeRootNodesForFunctionDefinition",
                    @"http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetRequestTreeRootNodesForFunctionDefinitionResponse",
                    new[]
                    {
                        new ActionParameterInfo("functionDefinitionId", typeof(HiXObjectReference), functionDefinitionId),
                        new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                    },
                    typeof(ExchangeCollection)
                , null);

            return (ExchangeCollection)await _workAsyncFunc(actionInfo)
                .ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// Two object references are recorded in order, definition then node. Swapping them at the
        /// call site goes unnoticed, because both have the HiXObjectReference type and differ only
        /// in their attributes, which the body ignores.
        /// </summary>
        public async Task<ExchangeCollection> GetRequestTreeSubNodesFromRootNodeForFunctionDefinitionAsync([HiXClassId("RONTGEN_RONTAADF")] HiXObjectReference functionDefinitionId, [HiXClassId("UNIBOOM_NODE")] HiXObjectReference requestTreeNodeId, ServiceQueryOptions options)
        {
            var actionInfo = new ActionInfo(
                    "GetRequestTreeSubNodesFromRootNodeForFunctionDefinitionAsync",
                    @"http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetRequestTreeSubNodesFromRootNodeForFunctionDefinition",
                    @"http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetRequestTreeSubNodesFromRootNodeForFunctionDefinitionResponse",
                    new[]
                    {
                        new ActionParameterInfo("functionDefinitionId", typeof(HiXObjectReference), functionDefinitionId),
                        new ActionParameterInfo("requestTreeNodeId", typeof(HiXObjectReference), requestTreeNodeId),
                        new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                    },
                    typeof(ExchangeCollection)
                , null);

            return (ExchangeCollection)await _workAsyncFunc(actionInfo)
                .ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// Two HiXClassId attributes are stacked on the id, so it is tagged with both class ids.
        /// The options parameter is named viewOptions here, and that is the name recorded.
        /// </summary>
        public async Task<ExchangeObject> GetFunctionRequestAsync([HiXClassId("RONTGEN_RONTAANV")][HiXClassId("RONTGEN_ROAANV_DFT")] HiXObjectReference functionRequestId, ServiceViewOptions viewOptions)
        {
            var actionInfo = new ActionInfo(
                    "GetFunctionRequestAsync",
                    @"http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetFunctionRequest",
                    @"http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetFunctionRequestResponse",
                    new[]
                    {
                        new ActionParameterInfo("functionRequestId", typeof(HiXObjectReference), functionRequestId),
                        new ActionParameterInfo("viewOptions", typeof(ServiceViewOptions), viewOptions)
                    },
                    typeof(ExchangeObject)
                , null);

            return (ExchangeObject)await _workAsyncFunc(actionInfo)
                .ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// Uses queryOptions rather than options, and the recorded entry name must track that
        /// spelling if the parameter is renamed.
        /// </summary>
        public async Task<ExchangeCollection> GetFunctionRequestLocationLookupAsync([HiXClassId("RONTGEN_RONTAANV")][HiXClassId("RONTGEN_ROAANV_DFT")] HiXObjectReference functionRequestId, ServiceQueryOptions queryOptions)
        {
            var actionInfo = new ActionInfo(
                    "GetFunctionRequestLocationLookupAsync",
                    @"http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetFunctionRequestLocationLookup",
                    @"http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetFunctionRequestLocationLookupResponse",
                    new[]
                    {
                        new ActionParameterInfo("functionRequestId", typeof(HiXObjectReference), functionRequestId),
                        new ActionParameterInfo("queryOptions", typeof(ServiceQueryOptions), queryOptions)
                    },
                    typeof(ExchangeCollection)
                , null);

            return (ExchangeCollection)await _workAsyncFunc(actionInfo)
                .ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// Takes the same inputs as GetFunctionRequestLocationLookupAsync, so both requests carry
        /// identical parameter entries and differ only in their operation and action strings.
        /// </summary>
        public async Task<ExchangeCollection> GetFunctionRequestItemsForFunctionRequestAsync([HiXClassId("RONTGEN_RONTAANV")][HiXClassId("RONTGEN_ROAANV_DFT")] HiXObjectReference functionRequestId, ServiceQueryOptions queryOptions)
        {
            var actionInfo = new ActionInfo(
                    "GetFunctionRequestItemsForFunctionRequestAsync",
                    @"http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetFunctionRequestItemsForFunctionRequest",
                    @"http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetFunctionRequestItemsForFunctionRequestResponse",
                    new[]
                    {
                        new ActionParameterInfo("functionRequestId", typeof(HiXObjectReference), functionRequestId),
                        new ActionParameterInfo("queryOptions", typeof(ServiceQueryOptions), queryOptions)
                    },
                    typeof(ExchangeCollection)
                , null);

            return (ExchangeCollection)await _workAsyncFunc(actionInfo)
                .ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// The first write operation. postValues sits between the id and viewOptions, and the
        /// result is the closed generic ExchangeObjectWithStatus&lt;PostObjectStatus&gt;, named
        /// identically by typeof and the cast.
        /// </summary>
        public async Task<ExchangeObjectWithStatus<PostObjectStatus>> UpdateFunctionRequestAsync([HiXClassId("RONTGEN_RONTAANV")][HiXClassId("RONTGEN_ROAANV_DFT")] HiXObjectReference functionRequestId, PostValues postValues, ServiceViewOptions viewOptions)
        {
            // typeof of a closed generic records the full constructed type. Changing the status
            // type argument therefore has to be done in the signature, here and in the cast
            // together.
            var actionInfo = new ActionInfo(
                    "UpdateFunctionRequestAsync",
                    @"http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/UpdateFunctionRequest",
                    @"http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/UpdateFunctionRequestResponse",
                    new[]
                    {
                        new ActionParameterInfo("functionRequestId", typeof(HiXObjectReference), functionRequestId),
                        new ActionParameterInfo("postValues", typeof(PostValues), postValues),
                        new ActionParameterInfo("viewOptions", typeof(ServiceViewOptions), viewOptions)
                    },
                    typeof(ExchangeObjectWithStatus<PostObjectStatus>)
                , null);

            // An object of ExchangeObjectWithStatus closed over another type argument is a
            // different type, so unless it derives from this one the cast throws.
            return (ExchangeObjectWithStatus<PostObjectStatus>)await _workAsyncFunc(actionInfo)
                .ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// Takes two references, a definition and a workflow, the second tagged with two class ids.
        /// Both are recorded as HiXObjectReference, so only their names and order tell them apart
        /// in the ActionInfo.
        /// </summary>
        public async Task<ExchangeObject> AddDraftFunctionRequestAsync([HiXClassId("RONTGEN_RONTAADF")] HiXObjectReference functionRequestDefinitionId, [HiXClassId("ORDERCOM_ORDER")][HiXClassId("ORDERCOM_ORDER_DFT")] HiXObjectReference workflowId, ServiceViewOptions viewOptions)
        {
            var actionInfo = new ActionInfo(
                    "AddDraftFunctionRequestAsync",
                    @"http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/AddDraftFunctionRequest",
                    @"http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/AddDraftFunctionRequestResponse",
                    new[]
                    {
                        new ActionParameterInfo("functionRequestDefinitionId", typeof(HiXObjectReference), functionRequestDefinitionId),
                        new ActionParameterInfo("workflowId", typeof(HiXObjectReference), workflowId),
                        new ActionParameterInfo("viewOptions", typeof(ServiceViewOptions), viewOptions)
                    },
                    typeof(ExchangeObject)
                , null);

            return (ExchangeObject)await _workAsyncFunc(actionInfo)
                .ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// The only method here with a single parameter. new[] still infers an ActionParameterInfo
        /// array from its one element.
        /// </summary>
        public async Task<ExchangeCollection> GetFunctionalExaminationsAsync(ServiceQueryOptions options)
        {
            var actionInfo = new ActionInfo(
                    "GetFunctionalExaminationsAsync",
                    @"http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetFunctionalExaminations",
                    @"http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetFunctionalExaminationsResponse",
                    new[]
                    {
                        new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                    },
                    typeof(ExchangeCollection)
                , null);

            return (ExchangeCollection)await _workAsyncFunc(actionInfo)
                .ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// The widest request, with four entries recorded as functionRequestId, updateContentItems,
        /// postValues, viewOptions, matching the signature order.
        /// </summary>
        public async Task<ExchangeObjectWithStatus<PostObjectStatus>> UpdateFunctionRequestWithContentItemsAsync([HiXClassId("RONTGEN_RONTAANV")][HiXClassId("RONTGEN_ROAANV_DFT")] HiXObjectReference functionRequestId, UpdateContentItems updateContentItems, PostValues postValues, ServiceViewOptions viewOptions)
        {
            var actionInfo = new ActionInfo(
                    "UpdateFunctionRequestWithContentItemsAsync",
                    @"http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/UpdateFunctionRequestWithContentItems",
                    @"http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/UpdateFunctionRequestWithContentItemsResponse",
                    new[]
                    {
                        new ActionParameterInfo("functionRequestId", typeof(HiXObjectReference), functionRequestId),
                        new ActionParameterInfo("updateContentItems", typeof(UpdateContentItems), updateContentItems),
                        new ActionParameterInfo("postValues", typeof(PostValues), postValues),
                        new ActionParameterInfo("viewOptions", typeof(ServiceViewOptions), viewOptions)
                    },
                    typeof(ExchangeObjectWithStatus<PostObjectStatus>)
                , null);

            return (ExchangeObjectWithStatus<PostObjectStatus>)await _workAsyncFunc(actionInfo)
                .ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// Unlike UpdateFunctionRequestWithContentItemsAsync, the id here carries only one class-id
        /// attribute. The ActionInfo is built the same way, with the same four entries and result
        /// type.
        /// </summary>
        public async Task<ExchangeObjectWithStatus<PostObjectStatus>> UpdateDraftFunctionRequestWithContentItemsAsync([HiXClassId("RONTGEN_ROAANV_DFT")] HiXObjectReference functionRequestId, UpdateContentItems updateContentItems, PostValues postValues, ServiceViewOptions viewOptions)
        {
            var actionInfo = new ActionInfo(
                    "UpdateDraftFunctionRequestWithContentItemsAsync",
                    @"http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/UpdateDraftFunctionRequestWithContentItems",
                    @"http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/UpdateDraftFunctionRequestWithContentItemsResponse",
                    new[]
                    {
                        new ActionParameterInfo("functionRequestId", typeof(HiXObjectReference), functionRequestId),
                        new ActionParameterInfo("updateContentItems", typeof(UpdateContentItems), updateContentItems),
                        new ActionParameterInfo("postValues", typeof(PostValues), postValues),
                        new ActionParameterInfo("viewOptions", typeof(ServiceViewOptions), viewOptions)
                    },
                    typeof(ExchangeObjectWithStatus<PostObjectStatus>)
                , null);

            // Last step of every method: await, then cast. A fault or cancellation of the
            // delegate's task is rethrown by the await before the cast runs, so the cast only ever
            // sees a completed result.
            return (ExchangeObjectWithStatus<PostObjectStatus>)await _workAsyncFunc(actionInfo)
                .ConfigureAwait(continueOnCapturedContext: false);
        }
    }
    ///ProxyImplementationEnd
}
