/*
 * Implements IWorkspaceService as a proxy that does no work of its own. Each call packs the method
 * name, request and response action URIs, named and typed arguments and expected return type into
 * an ActionInfo. It hands that to the delegate given at construction and casts what comes back.
 * NewProxyDelegate exposes NewProxy as a CreateServiceProxyDelegate, so a factory can build the
 * proxy around its own dispatch functions. The two delegates are the only state and never change
 * once set, and every method shown is synchronous and goes through _workFunc.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.PatientRecord.Contracts;
using ZenreNor.PlatformServices.Shared.Utilities;
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    /// <summary>
    /// Sealed, and implements both the service contract and IServiceProxy, so one instance can be
    /// handed out as either type.
    /// </summary>
    public sealed class IWorkspaceServiceProxy : IWorkspaceService, IServiceProxy
    {
        /// <summary>
        /// Returns the static NewProxy method as a delegate, so callers can create proxies without
        /// naming this type's constructor.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }
        /// <summary>
        /// Synchronous dispatcher: takes a fully described call and returns the raw result, which
        /// each method then casts to its declared return type.
        /// </summary>
        private readonly Func<ActionInfo, object> _workFunc;
        /// <summary>
        /// Asynchronous counterpart, stored alongside the synchronous one; none of the methods in
        /// this class call it.
        /// </summary>
        private readonly Func<ActionInfo, System.Threading.Tasks.Task<object>> _workAsyncFunc;
        /// <summary>
        /// Must match the CreateServiceProxyDelegate signature for NewProxyDelegate's method-group
        /// conversion to compile.
        /// </summary>
        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, System.Threading.Tasks.Task<object>> workAsyncFunc)
        {
            return new IWorkspaceServiceProxy(workFunc, workAsyncFunc);
        }
        /// <summary>
        /// Stores the delegates without null checks; a null workFunc is only noticed when a method
        /// runs, as a NullReferenceException at the call.
        /// </summary>
        public IWorkspaceServiceProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, System.Threading.Tasks.Task<object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }
        /// <summary>
        /// Parameter attributes are carried only as metadata here; the class ids and the AllowNull
        /// flag on customDate are not checked by this proxy.
        /// </summary>
        public ExchangeCollection GetWorkspacePatients([HiXClassId(ClassId = "DOSSIER_WSDATEOPTION")] HiXObjectReference workspaceDateFilterOption, [HiXParameter(AllowNull = true)] System.Nullable<System.DateTime> customDate, [HiXClassId(ClassId = "DOSSIER_CDTYPE")] HiXObjectReference counterDefinitionType, [HiXClassId(ClassId = "DOSSIER_WCFILTER")] HiXCollectionReference counters, [HiXClassId(ClassId = "DOSSIER_WSDEF")] HiXObjectReference workspaceDefinition, ServiceQueryOptions options)
        {
            // Parameter names are written as literals and must match the contract's parameter
            // names, because renaming a parameter does not update these strings. The array order
            // follows the method signature.
            var info = new ActionInfo(nameof(GetWorkspacePatients), @"http://schemas.zenrenor.com/platformservices/servicecontract/IWorkspaceService/GetWorkspacePatients", @"http://schemas.zenrenor.com/platformservices/servicecontract/IWorkspaceService/GetWorkspacePatientsResponse",
                new[] { new ActionParameterInfo("workspaceDateFilterOption", typeof(HiXObjectReference), workspaceDateFilterOption)
                        , new ActionParameterInfo("customDate", typeof(System.Nullable<System.DateTime>), customDate)
                        , new ActionParameterInfo("counterDefinitionType", typeof(HiXObjectReference), counterDefinitionType)
                        , new ActionParameterInfo("counters", typeof(HiXCollectionReference), counters)
                        , new ActionParameterInfo("workspaceDefinition", typeof(HiXObjectReference), workspaceDefinition)
                        , new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },
                typeof(ExchangeCollection), null);
            // The cast throws InvalidCastException if the dispatcher returns an object that is not
            // an ExchangeCollection, so the return type passed in ActionInfo must agree with it.
            return (ExchangeCollection)_workFunc(info);
        }
        /// <summary>
        /// Same pattern with only the patient reference and query options; the ActionInfo lists two
        /// parameters.
        /// </summary>
        public ExchangeCollection GetWorkspaceItemsForPatient([HiXClassId(ClassId = "DOSSIER_WSPATIENT")] HiXObjectReference workspacePatientObject, ServiceQueryOptions options)
        {
            var info = new ActionInfo(nameof(GetWorkspaceItemsForPatient), @"http://schemas.zenrenor.com/platformservices/servicecontract/IWorkspaceService/GetWorkspaceItemsForPatient", @"http://schemas.zenrenor.com/platformservices/servicecontract/IWorkspaceService/GetWorkspaceItemsForPatientResponse",
                new[] { new ActionParameterInfo("workspacePatientObject", typeof(HiXObjectReference), workspacePatientObject)
                        , new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },
                typeof(ExchangeCollection), null);
            return (ExchangeCollection)_workFunc(info);
        }
        /// <summary>
        /// Uses ServiceViewOptions rather than ServiceQueryOptions and declares ExchangeObject as
        /// the return type, since it returns a single item rather than a collection.
        /// </summary>
        public ExchangeObject GetWorkspaceItem([HiXClassId(ClassId = "DOSSIER_WSITEM")] HiXObjectReference workspaceItem, ServiceViewOptions options)
        {
            var info = new ActionInfo(nameof(GetWorkspaceItem), @"http://schemas.zenrenor.com/platformservices/servicecontract/IWorkspaceService/GetWorkspaceItem", @"http://schemas.zenrenor.com/platformservices/servicecontract/IWorkspaceService/GetWorkspaceItemResponse",
                new[] { new ActionParameterInfo("workspaceItem", typeof(HiXObjectReference), workspaceItem)
                        , new ActionParameterInfo("options", typeof(ServiceViewOptions), options) },
                typeof(ExchangeObject), null);
            return (ExchangeObject)_workFunc(info);
        }
        /// <summary>
        /// Takes only the workspace definition and options; the returned collection comes straight
        /// from the dispatcher.
        /// </summary>
        public ExchangeCollection GetMyCounterDefinitionTypeFilterOptions([HiXClassId(ClassId = "DOSSIER_WSDEF")] HiXObjectReference workspaceDefinition, ServiceQueryOptions options)
        {
            var info = new ActionInfo(nameof(GetMyCounterDefinitionTypeFilterOptions), @"http://schemas.zenrenor.com/platformservices/servicecontract/IWorkspaceService/GetMyCounterDefinitionTypeFilterOptions", @"http://schemas.zenrenor.com/platformservices/servicecontract/IWorkspaceService/GetMyCounterDefinitionTypeFilterOptionsResponse",
                new[] { new ActionParameterInfo("workspaceDefinition", typeof(HiXObjectReference), workspaceDefinition)
                        , new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },
                typeof(ExchangeCollection), null);
            return (ExchangeCollection)_workFunc(info);
        }
        /// <summary>
        /// The only method with no object references: the ActionInfo carries just the options
        /// parameter.
        /// </summary>
        public ExchangeCollection GetWorkspaceDateFilterOptions(ServiceQueryOptions options)
        {
            var info = new ActionInfo(nameof(GetWorkspaceDateFilterOptions), @"http://schemas.zenrenor.com/platformservices/servicecontract/IWorkspaceService/GetWorkspaceDateFilterOptions", @"http://schemas.zenrenor.com/platformservices/servicecontract/IWorkspaceService/GetWorkspaceDateFilterOptionsResponse",
                new[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },
                typeof(ExchangeCollection), null);
            return (ExchangeCollection)_workFunc(info);
        }
        /// <summary>
        /// Takes the same filters as GetWorkspacePatients except counters, so the ActionInfo lists
        /// five parameters instead of six.
        /// </summary>
        public ExchangeCollection GetCounterFilterOptions([HiXClassId(ClassId = "DOSSIER_WSDATEOPTION")] HiXObjectReference workspaceDateFilterOption, [HiXParameter(AllowNull = true)] System.Nullable<System.DateTime> customDate, [HiXClassId(ClassId = "DOSSIER_CDTYPE")] HiXObjectReference counterDefinitionType, [HiXClassId(ClassId = "DOSSIER_WSDEF")] HiXObjectReference workspaceDefinition, ServiceQueryOptions options)
        {
            var info = new ActionInfo(nameof(GetCounterFilterOptions), @"http://schemas.zenrenor.com/platformservices/servicecontract/IWorkspaceService/GetCounterFilterOptions", @"http://schemas.zenrenor.com/platformservices/servicecontract/IWorkspaceService/GetCounterFilterOptionsResponse",
                new[] { new ActionParameterInfo("workspaceDateFilterOption", typeof(HiXObjectReference), workspaceDateFilterOption)
                        , new ActionParameterInfo("customDate", typeof(System.Nullable<System.DateTime>), customDate)
                        , new ActionParameterInfo("counterDefinitionType", typeof(HiXObjectReference), counterDefinitionType)
                        , new ActionParameterInfo("workspaceDefinition", typeof(HiXObjectReference), workspaceDefinition)
                        , new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },
                typeof(ExchangeCollection), null);
            // As elsewhere, nothing is done with the result beyond the cast, and any exception
            // from the dispatcher propagates to the caller unchanged.
            return (ExchangeCollection)_workFunc(info);
        }
        /// <summary>
        /// Has the same parameter list and order as GetCounterFilterOptions and differs only in the
        /// action name and URIs, so the dispatcher tells the two apart by those values.
        /// </summary>
        public ExchangeCollection GetWorkspaceSourceFilterOptions([HiXClassId(ClassId = "DOSSIER_WSDATEOPTION")] HiXObjectReference workspaceDateFilterOption, [HiXParameter(AllowNull = true)] System.Nullable<System.DateTime> customDate, [HiXClassId(ClassId = "DOSSIER_CDTYPE")] HiXObjectReference counterDefinitionType, [HiXClassId(ClassId = "DOSSIER_WSDEF")] HiXObjectReference workspaceDefinition, ServiceQueryOptions options)
        {
            var info = new ActionInfo(nameof(GetWorkspaceSourceFilterOptions), @"http://schemas.zenrenor.com/platformservices/servicecontract/IWorkspaceService/GetWorkspaceSourceFilterOptions", @"http://schemas.zenrenor.com/platformservices/servicecontract/IWorkspaceService/GetWorkspaceSourceFilterOptionsResponse",
                new[] { new ActionParameterInfo("workspaceDateFilterOption", typeof(HiXObjectReference), workspaceDateFilterOption)
                        , new ActionParameterInfo("customDate", typeof(System.Nullable<System.DateTime>), customDate)
                        , new ActionParameterInfo("counterDefinitionType", typeof(HiXObjectReference), counterDefinitionType)
                        , new ActionParameterInfo("workspaceDefinition", typeof(HiXObjectReference), workspaceDefinition)
                        , new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },
                typeof(ExchangeCollection), null);
            // Cast must match typeof(ExchangeCollection) given to ActionInfo above; changing one
            // without the other breaks at run time, not at compile time.
            return (ExchangeCollection)_workFunc(info);
        }
    }
}
