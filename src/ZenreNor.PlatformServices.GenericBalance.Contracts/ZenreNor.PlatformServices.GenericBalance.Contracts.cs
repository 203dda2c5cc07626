/*
 * Defines the remote contract of the generic balance service in a blocking form and a task-based
 * form, a proxy class for each, and a tree of string constants naming the class ids, fields, data
 * templates and views used by the exchange objects. No proxy method does any work itself. Each
 * packs its operation name, request and reply action strings, arguments with their declared types,
 * and the expected result type into an ActionInfo. It hands that to a delegate injected at
 * construction, then casts whatever comes back. The blocking proxy calls only the synchronous
 * delegate and the task-based proxy only the asynchronous one, so whoever builds a proxy must
 * supply a working delegate of the matching kind.
 */
namespace ZenreNor.PlatformServices.GenericBalance.Contracts
{
    using System;
    using System.Threading.Tasks;
    using System.Xml.Serialization;
    using ZenreNor.PlatformServices.Shared;
    using ZenreNor.PlatformServices.Shared.Protocol;
    using ZenreNor.PlatformServices.Shared.Utilities;
    using JetBrains.Annotations;

    using global::ZenreNor.PlatformServices.Shared;
    /// <summary>
    /// Four read operations. Each HiXClassId string on a return value or argument equals one of the
    /// ClassId constants in GenericBalanceContractConstants, so a maintainer renaming a class id
    /// must change both places together.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
    public interface IGenericBalanceService
    {
        /// <summary>
        /// This is the only operation without HiXPatientRequired. The BALANCE_COMPDEF objects it
        /// returns are the kind that the next two operations expect as componentDefinitionId.
        /// </summary>
        [OperationContract]
        [return: HiXClassId("BALANCE_COMPDEF")]
        ExchangeCollection GetMyComponentDefinitions(ServiceQueryOptions queryOptions);

        /// <summary>
        /// Takes a window bounded by startDateTime and endDateTime. Nothing in this contract checks
        /// that start precedes end; any such rule lives behind the proxy's delegate.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("BALANCE_BALANCE")]
        ExchangeObject GetPatientBalance([HiXClassId("BALANCE_COMPDEF")] HiXObjectReference componentDefinitionId, DateTime startDateTime, DateTime endDateTime, ServiceViewOptions viewOptions);

        /// <summary>
        /// Unlike GetPatientBalance, this takes only a start time and no end time, and returns a
        /// collection rather than one object.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("BALANCE_VALIDATION")]
        ExchangeCollection GetPatientBalanceValidations([HiXClassId("BALANCE_COMPDEF")] HiXObjectReference componentDefinitionId, DateTime startDateTime, ServiceViewOptions viewOptions);

        /// <summary>
        /// Needs no component definition and no time window, only view options. It returns the same
        /// BALANCE_BALANCE class as GetPatientBalance.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("BALANCE_BALANCE")]
        ExchangeObject GetPatientDefaultFluidBalance(ServiceViewOptions viewOptions);
    }
}

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    using System;
    using System.Threading.Tasks;
    using System.Xml.Serialization;
    using ZenreNor.PlatformServices.Shared.Protocol;
    using ZenreNor.PlatformServices.Shared.Utilities;
    using ZenreNor.PlatformServices.GenericBalance.Contracts;

    public sealed class IGenericBalanceServiceProxy : global::ZenreNor.PlatformServices.GenericBalance.Contracts.IGenericBalanceService, IServiceProxy
    {
        /// <summary>
        /// Receives each call's ActionInfo and returns the raw result as object. The proxy methods
        /// cast that result to their declared return type.
        /// </summary>
        private readonly Func<ActionInfo, object> _workFunc;
        /// <summary>
        /// Stored to fit the two-delegate signature that NewProxy shares with
        /// CreateServiceProxyDelegate.
        /// </summary>
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

        /// <summary>
        /// Wraps NewProxy in a CreateServiceProxyDelegate, so code holding only that delegate can
        /// create instances without naming this class.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            return new CreateServiceProxyDelegate(NewProxy);
        }

        /// <summary>
        /// Returns the new proxy typed as IServiceProxy, matching the factory delegate's signature.
        /// </summary>
        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc) {
            return new IGenericBalanceServiceProxy(workFunc, workAsyncFunc);
        }

        /// <summary>
        /// The delegates are stored without a null check. A null workFunc only surfaces as a
        /// NullReferenceException on the first method call.
        /// </summary>
        public IGenericBalanceServiceProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            this._workFunc = workFunc;
            this._workAsyncFunc = workAsyncFunc;
        }

        /// <summary>
        /// The ActionInfo carries, in order: the operation name, the request and reply action
        /// strings under the contract namespace, one parameter entry per argument, and the expected
        /// result type. If the delegate returns an object of another type, the cast throws
        /// InvalidCastException, while a null result passes through as null.
        /// </summary>
        public ExchangeCollection GetMyComponentDefinitions(ServiceQueryOptions queryOptions)
        {
            return (ExchangeCollection)this._workFunc(new ActionInfo("GetMyComponentDefinitions", "http://schemas.zenrenor.com/platformservices/servicecontract/IGenericBalanceService/GetMyComponentDefinitions", "http://schemas.zenrenor.com/platformservices/servicecontract/IGenericBalanceService/GetMyComponentDefinitionsResponse", new[] {new ActionParameterInfo("queryOptions", typeof(ServiceQueryOptions), queryOptions) }, typeof(ExchangeCollection), null));
        }

        /// <summary>
        /// The four parameter entries follow the declared parameter order and each records its
        /// static type. The DateTime values are boxed into the entries as given, with no conversion
        /// of their Kind.
        /// </summary>
        public ExchangeObject GetPatientBalance([HiXClassId("BALANCE_COMPDEF")] HiXObjectReference componentDefinitionId, DateTime startDateTime, DateTime endDateTime, ServiceViewOptions viewOptions)
        {
            return (ExchangeObject)this._workFunc(new ActionInfo("GetPatientBalance", "http://schemas.zenrenor.com/platformservices/servicecontract/IGenericBalanceService/GetPatientBalance", "http://schemas.zenrenor.com/platformservices/servicecontract/IGenericBalanceService/GetPatientBalanceResponse", new[] {new ActionParameterInfo("componentDefinitionId", typeof(HiXObjectReference), componentDefinitionId), new ActionParameterInfo("startDateTime", typeof(DateTime), startDateTime), new ActionParameterInfo("endDateTime", typeof(DateTime), endDateTime), new ActionParameterInfo("viewOptions", typeof(ServiceViewOptions), viewOptions) }, typeof(ExchangeObject), null));
        }

        /// <summary>
        /// Same packing as GetPatientBalance minus the end time: three parameter entries and an
        /// ExchangeCollection result type.
        /// </summary>
        public ExchangeCollection GetPatientBalanceValidations([HiXClassId("BALANCE_COMPDEF")] HiXObjectReference componentDefinitionId, DateTime startDateTime, ServiceViewOptions viewOptions)
        {
            return (ExchangeCollection)this._workFunc(new ActionInfo("GetPatientBalanceValidations", "http://schemas.zenrenor.com/platformservices/servicecontract/IGenericBalanceService/GetPatientBalanceValidations", "http://schemas.zenrenor.com/platformservices/servicecontract/IGenericBalanceService/GetPatientBalanceValidationsResponse", new[] {new ActionParameterInfo("componentDefinitionId", typeof(HiXObjectReference), componentDefinitionId), new ActionParameterInfo("startDateTime", typeof(DateTime), startDateTime), new ActionParameterInfo("viewOptions", typeof(ServiceViewOptions), viewOptions) }, typeof(ExchangeCollection), null));
        }

        /// <summary>
        /// A single viewOptions entry. As with the other methods, the last ActionInfo argument is
        /// null.
        /// </summary>
        public ExchangeObject GetPatientDefaultFluidBalance(ServiceViewOptions viewOptions)
        {
            return (ExchangeObject)this._workFunc(new ActionInfo("GetPatientDefaultFluidBalance", "http://schemas.zenrenor.com/platformservices/servicecontract/IGenericBalanceService/GetPatientDefaultFluidBalance", "http://schemas.zenrenor.com/platformservices/servicecontract/IGenericBalanceService/GetPatientDefaultFluidBalanceResponse", new[] {new ActionParameterInfo("viewOptions", typeof(ServiceViewOptions), viewOptions) }, typeof(ExchangeObject), null));
        }
    }
}

namespace ZenreNor.PlatformServices.GenericBalance.Contracts
{
    using System;
    using System.Threading.Tasks;
    using System.Xml.Serialization;
    using ZenreNor.PlatformServices.Shared;
    using ZenreNor.PlatformServices.Shared.Protocol;
    using ZenreNor.PlatformServices.Shared.Utilities;
    using JetBrains.Annotations;

    using global::ZenreNor.PlatformServices.Shared;
    /// <summary>
    /// Setting Name to IGenericBalanceService publishes this task-based interface under the same
    /// contract name as the blocking one. Each OperationContract Name drops the Async suffix, so
    /// GetPatientBalanceAsync maps to the remote GetPatientBalance operation.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract", Name = "IGenericBalanceService")]
    public interface IGenericBalanceServiceAsync
    {
        [OperationContract(Name = "GetMyComponentDefinitions")]
        [return: HiXClassId("BALANCE_COMPDEF")]
        Task<ExchangeCollection> GetMyComponentDefinitionsAsync(ServiceQueryOptions queryOptions);

        [OperationContract(Name = "GetPatientBalance")]
        [HiXPatientRequired]
        [return: HiXClassId("BALANCE_BALANCE")]
        Task<ExchangeObject> GetPatientBalanceAsync([HiXClassId("BALANCE_COMPDEF")] HiXObjectReference componentDefinitionId, DateTime startDateTime, DateTime endDateTime, ServiceViewOptions viewOptions);

        [OperationContract(Name = "GetPatientBalanceValidations")]
        [HiXPatientRequired]
        [return: HiXClassId("BALANCE_VALIDATION")]
        Task<ExchangeCollection> GetPatientBalanceValidationsAsync([HiXClassId("BALANCE_COMPDEF")] HiXObjectReference componentDefinitionId, DateTime startDateTime, ServiceViewOptions viewOptions);

        [OperationContract(Name = "GetPatientDefaultFluidBalance")]
        [HiXPatientRequired]
        [return: HiXClassId("BALANCE_BALANCE")]
        Task<ExchangeObject> GetPatientDefaultFluidBalanceAsync(ServiceViewOptions viewOptions);
    }
}

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;
    using System.Xml.Serialization;
    using ZenreNor.PlatformServices.Shared.Protocol;
    using ZenreNor.PlatformServices.Shared.Utilities;
    using ZenreNor.PlatformServices.GenericBalance.Contracts;

    /// <summary>
    /// Task-based counterpart of IGenericBalanceServiceProxy. It forwards through the asynchronous
    /// delegate and awaits its result before casting.
    /// </summary>
    public sealed class IGenericBalanceServiceAsyncProxy : global::ZenreNor.PlatformServices.GenericBalance.Contracts.IGenericBalanceServiceAsync, IServiceProxy
    {
        /// <summary>
        /// Stored to fit the shared two-delegate signature of NewProxy and
        /// CreateServiceProxyDelegate.
        /// </summary>
        private readonly Func<ActionInfo, object> _workFunc;
        /// <summary>
        /// Receives each call's ActionInfo and returns a task whose object result is cast once it
        /// completes.
        /// </summary>
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

        /// <summary>
        /// Same factory shape as the blocking proxy, bound to this class's NewProxy.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            return new CreateServiceProxyDelegate(NewProxy);
        }

        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc) {
            return new IGenericBalanceServiceAsyncProxy(workFunc, workAsyncFunc);
        }

        /// <summary>
        /// A null workAsyncFunc is accepted here and only fails when a method is first awaited.
        /// </summary>
        public IGenericBalanceServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            this._workFunc = workFunc;
            this._workAsyncFunc = workAsyncFunc;
        }

        /// <summary>
        /// The ActionInfo name keeps the .NET method name with its Async suffix, while both action
        /// strings are identical to the blocking proxy's. ConfigureAwait(false) keeps the
        /// continuation, and so the cast, off any captured synchronization context. If the task
        /// faults, its exception is rethrown here before any cast.
        /// </summary>
        public async Task<ExchangeCollection> GetMyComponentDefinitionsAsync(ServiceQueryOptions queryOptions)
        {
            return (ExchangeCollection)await this._workAsyncFunc(new ActionInfo("GetMyComponentDefinitionsAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IGenericBalanceService/GetMyComponentDefinitions", "http://schemas.zenrenor.com/platformservices/servicecontract/IGenericBalanceService/GetMyComponentDefinitionsResponse", new[] {new ActionParameterInfo("queryOptions", typeof(ServiceQueryOptions), queryOptions) }, typeof(ExchangeCollection), null)).ConfigureAwait(false);
        }

        /// <summary>
        /// Four parameter entries in declared order with an ExchangeObject result type. Only the
        /// name and the await differ from the blocking GetPatientBalance.
        /// </summary>
        public async Task<ExchangeObject> GetPatientBalanceAsync([HiXClassId("BALANCE_COMPDEF")] HiXObjectReference componentDefinitionId, DateTime startDateTime, DateTime endDateTime, ServiceViewOptions viewOptions)
        {
            return (ExchangeObject)await this._workAsyncFunc(new ActionInfo("GetPatientBalanceAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IGenericBalanceService/GetPatientBalance", "http://schemas.zenrenor.com/platformservices/servicecontract/IGenericBalanceService/GetPatientBalanceResponse", new[] {new ActionParameterInfo("componentDefinitionId", typeof(HiXObjectReference), componentDefinitionId), new ActionParameterInfo("startDateTime", typeof(DateTime), startDateTime), new ActionParameterInfo("endDateTime", typeof(DateTime), endDateTime), new ActionParameterInfo("viewOptions", typeof(ServiceViewOptions), viewOptions) }, typeof(ExchangeObject), null)).ConfigureAwait(false);
        }

        /// <summary>
        /// Three parameter entries with no end time, mirroring the blocking
        /// GetPatientBalanceValidations.
        /// </summary>
        public async Task<ExchangeCollection> GetPatientBalanceValidationsAsync([HiXClassId("BALANCE_COMPDEF")] HiXObjectReference componentDefinitionId, DateTime startDateTime, ServiceViewOptions viewOptions)
        {
            return (ExchangeCollection)await this._workAsyncFunc(new ActionInfo("GetPatientBalanceValidationsAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IGenericBalanceService/GetPatientBalanceValidations", "http://schemas.zenrenor.com/platformservices/servicecontract/IGenericBalanceService/GetPatientBalanceValidationsResponse", new[] {new ActionParameterInfo("componentDefinitionId", typeof(HiXObjectReference), componentDefinitionId), new ActionParameterInfo("startDateTime", typeof(DateTime), startDateTime), new ActionParameterInfo("viewOptions", typeof(ServiceViewOptions), viewOptions) }, typeof(ExchangeCollection), null)).ConfigureAwait(false);
        }

        /// <summary>
        /// A single viewOptions entry. The awaited result is cast to ExchangeObject.
        /// </summary>
        public async Task<ExchangeObject> GetPatientDefaultFluidBalanceAsync(ServiceViewOptions viewOptions)
        {
            return (ExchangeObject)await this._workAsyncFunc(new ActionInfo("GetPatientDefaultFluidBalanceAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IGenericBalanceService/GetPatientDefaultFluidBalance", "http://schemas.zenrenor.com/platformservices/servicecontract/IGenericBalanceService/GetPatientDefaultFluidBalanceResponse", new[] {new ActionParameterInfo("viewOptions", typeof(ServiceViewOptions), viewOptions) }, typeof(ExchangeObject), null)).ConfigureAwait(false);
        }
    }
}

namespace ZenreNor.PlatformServices.GenericBalance.Contracts {
    using System;
    using System.Threading.Tasks;
    using System.Xml.Serialization;
    using ZenreNor.PlatformServices.Shared;
    using ZenreNor.PlatformServices.Shared.Protocol;
    using ZenreNor.PlatformServices.Shared.Utilities;
    using JetBrains.Annotations;
    
    
    /// <summary>
    /// String names grouped by exchange-object class: a ClassId plus nested DataTemplates, Fields
    /// and Views where the class has them. Identical strings such as "Name" or "Unit" recur under
    /// several classes, so a field is identified only together with its class.
    /// </summary>
    public static class GenericBalanceContractConstants {
        
        /// <summary>
        /// BALANCE_COMPONENT does not appear in any HiXClassId on the interfaces above. Its objects
        /// are not returned directly by any operation declared here.
        /// </summary>
        public static class BalanceComponent {
            
            public const string ClassId = "BALANCE_COMPONENT";
            
            public static class DataTemplates {
                
                public const string BalanceComponentTemplate = "BalanceComponentTemplate";
            }
            
            public static class Fields {
                
                public const string BalanceItems = "BalanceItems";
                
                public const string Name = "Name";
                
                public const string Total = "Total";
                
                public const string Unit = "Unit";
            }
            
            public static class Views {
                
                public const string BalanceComponent = "BalanceComponent";
            }
        }
        
        /// <summary>
        /// The ClassId here equals the HiXClassId on every componentDefinitionId parameter and on
        /// GetMyComponentDefinitions' return value.
        /// </summary>
        public static class ComponentDefinition {
            
            public const string ClassId = "BALANCE_COMPDEF";
            
            public static class Fields {
                
                public const string Name = "Name";
            }
            
            public static class Views {
                
                public const string ComponentDefinition = "ComponentDefinition";
            }
        }
        
        /// <summary>
        /// Has data templates and fields but no Views class, unlike the other classes here.
        /// </summary>
        public static class BalanceValidation {
            
            /// <summary>
            /// Equals the HiXClassId on GetPatientBalanceValidations' return value.
            /// </summary>
            public const string ClassId = "BALANCE_VALIDATION";
            
            public static class DataTemplates {
                
                public const string BalanceValidationTemplate = "BalanceValidationTemplate";
            }
            
            public static class Fields {
                
                public const string StartDateTime = "StartDateTime";
                
                public const string ValidationDateTime = "ValidationDateTime";
            }
        }
        
        /// <summary>
        /// Declares four field names, one more than BalanceComponent's Unit/Name pairing, with
        /// SourceLink found only on this class.
        /// </summary>
        public static class BalanceItem {
            
            public const string ClassId = "BALANCE_ITEM";
            
            public static class DataTemplates {
                
                public const string BalanceItemTemplate = "BalanceItemTemplate";
            }
            
            public static class Fields {
                
                public const string Name = "Name";

                public const string SourceLink = "SourceLink";

                public const string Unit = "Unit";

                public const string Value = "Value";
            }
            
            public static class Views {
                
                public const string BalanceItem = "BalanceItem";
            }
        }
        
        /// <summary>
        /// The only class here with two data templates and two views.
        /// </summary>
        public static class Balance {
            
            /// <summary>
            /// Equals the HiXClassId returned by both GetPatientBalance and
            /// GetPatientDefaultFluidBalance, in either interface.
            /// </summary>
            public const string ClassId = "BALANCE_BALANCE";
            
            public static class DataTemplates {
                
                public const string BalanceDataTemplate = "BalanceDataTemplate";
                
                public const string BalanceTemplate = "BalanceTemplate";
            }
            
            public static class Fields {
                
                /// <summary>
                /// ComponentsIn and ComponentsOut pair with TotalItemsIn and TotalItemsOut below,
                /// and each total has its own description field.
                /// </summary>
                public const string ComponentsIn = "ComponentsIn";
                
                public const string ComponentsOut = "ComponentsOut";
                
                public const string TotalDescription = "TotalDescription";
                
                public const string TotalItemsIn = "TotalItemsIn";
                
                public const string TotalItemsInDescription = "TotalItemsInDescription";
                
                public const string TotalItemsOut = "TotalItemsOut";
                
                public const string TotalItemsOutDescription = "TotalItemsOutDescription";
            }
            
            public static class Views {
                
                public const string Balance = "Balance";
                
                public const string BalanceTotal = "BalanceTotal";
            }
        }
    }
}
