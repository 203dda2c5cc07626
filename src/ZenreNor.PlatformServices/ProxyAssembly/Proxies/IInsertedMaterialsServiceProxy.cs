#pragma warning disable 1591

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.ComponentModel;
    using global::System.Reflection;
    using global::System.Threading.Tasks;
    using ZenreNor.PlatformServices.Measurements.Contracts;
    using ZenreNor.PlatformServices.Measurements.Contracts.PostObjects;
    using ZenreNor.PlatformServices.Shared.Protocol;
    using ZenreNor.PlatformServices.Shared.Utilities;

    /// <summary>
    /// Sealed, and implements both the service contract and IServiceProxy, so one instance can be
    /// handed out wherever either interface is expected.
    /// </summary>
    public sealed class IInsertedMaterialsServiceProxy : IInsertedMaterialsService, IServiceProxy
    {
        /// <summary>
        /// Called by every service method below with the ActionInfo it built; if it returns an
        /// object of a type other than the one cast to, that cast throws InvalidCastException in
        /// the calling method.
        /// </summary>
        private readonly Func<ActionInfo, Object> _workFunc;
        private readonly Func<ActionInfo, Task<Object>> _workAsyncFunc;

        /// <summary>
        /// Converts the NewProxy method group into a CreateServiceProxyDelegate, so NewProxy's
        /// parameter list and return type must stay compatible with that delegate or this line
        /// stops compiling.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }

        /// <summary>
        /// Returns the interface type rather than the concrete class, so code that builds proxies
        /// through the factory delegate needs no reference to this class.
        /// </summary>
        public static IServiceProxy NewProxy(Func<ActionInfo, Object> workFunc, Func<ActionInfo, Task<Object>> workAsyncFunc)
        {
            return new IInsertedMaterialsServiceProxy(workFunc, workAsyncFunc);
        }

        /// <summary>
        /// Stores both delegates without checking them; a null workFunc surfaces only later, as a
        /// NullReferenceException on the first service call.
        /// </summary>
        public IInsertedMaterialsServiceProxy(Func<ActionInfo, Object> workFunc, Func<ActionInfo, Task<Object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }

        /// <summary>
        /// The parameter attributes are contract metadata; the proxy does not read them, and only
        /// each argument's name, declared type and value reach the work delegate.
        /// </summary>
        public ExchangeCollection GetInsertedMaterialDefinitionsForSession(
            [HiXClassId(ClassId = "METINGEN_MEETSESS")] HiXObjectReference session,
            [HiXClassId("METINGEN_INGBEMAT"), HiXParameter(AllowNull = true)] HiXCollectionReference sourceMaterials,
            [HiXClassId("METINGEN_INVSJABL"), HiXParameter(AllowNull = true)] HiXCollectionReference inputTemplateIds,
            [HiXClassId("METINGEN_TOEDIENSRT"), HiXParameter(AllowNull = true)] HiXCollectionReference administrationTypeIds,
            ServiceQueryOptions options
        )
        {
            // Parameters are listed in declaration order with their declared types passed
            // explicitly, so a null argument such as an omitted sourceMaterials still reaches the
            // delegate with its type. The response URI is the request URI with "Response"
            // appended.
            var actionInfo = new ActionInfo("GetInsertedMaterialDefinitionsForSession", 
                @"http://schemas.zenrenor.com/platformservices/servicecontract/IInsertedMaterialsService/GetInsertedMaterialDefinitionsForSession", 
                @"http://schemas.zenrenor.com/platformservices/servicecontract/IInsertedMaterialsService/GetInsertedMaterialDefinitionsForSessionResponse", 
                new [] { new ActionParameterInfo("session", typeof(HiXObjectReference), session), new ActionParameterInfo("sourceMaterials", typeof(HiXCollectionReference), sourceMaterials), new ActionParameterInfo("inputTemplateIds", typeof(HiXCollectionReference), inputTemplateIds), new ActionParameterInfo("administrationTypeIds", typeof(HiXCollectionReference), administrationTypeIds), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },
                typeof(ExchangeCollection),
                null);

            // The delegate's untyped result is narrowed here to the collection type that was also
            // declared in the ActionInfo above.
            return (ExchangeCollection) _workFunc(actionInfo);
        }

        public ExchangeObject CreateDraftFromDefinition(
            [HiXClassId(ClassId = "METINGEN_INGBEMAT")] HiXObjectReference insertedMaterialDefinitionId,
            [HiXClassId(ClassId = "METINGEN_MEETSESS")] HiXObjectReference sessionId,
            ServiceViewOptions options
        )
        {
            // Two object references are sent under their own names, so the delegate can tell the
            // definition apart from the session even though both have the same declared type.
            var actionInfo = new ActionInfo("CreateDraftFromDefinition", 
                @"http://schemas.zenrenor.com/platformservices/servicecontract/IInsertedMaterialsService/CreateDraftFromDefinition", 
                @"http://schemas.zenrenor.com/platformservices/servicecontract/IInsertedMaterialsService/CreateDraftFromDefinitionResponse", 
                new [] { new ActionParameterInfo("insertedMaterialDefinitionId", typeof(HiXObjectReference), insertedMaterialDefinitionId), new ActionParameterInfo("sessionId", typeof(HiXObjectReference), sessionId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) },
                typeof(ExchangeObject),
                null);

            // The delegate's result is cast to ExchangeObject, matching the return type recorded
            // in the ActionInfo.
            return (ExchangeObject) _workFunc(actionInfo);
        }

        public ExchangeObject CreateDraftFromSessionInsertedMaterial(
            [HiXClassId(ClassId = "METINGEN_SESSINGM")] HiXObjectReference sessionInsertedMaterialId,
            ServiceViewOptions options
        )
        {
            // Only the existing session material reference and the view options are sent; no
            // session reference is passed.
            var actionInfo = new ActionInfo("CreateDraftFromSessionInsertedMaterial", 
                @"http://schemas.zenrenor.com/platformservices/servicecontract/IInsertedMaterialsService/CreateDraftFromSessionInsertedMaterial", 
                @"http://schemas.zenrenor.com/platformservices/servicecontract/IInsertedMaterialsService/CreateDraftFromSessionInsertedMaterialResponse", 
                new [] { new ActionParameterInfo("sessionInsertedMaterialId", typeof(HiXObjectReference), sessionInsertedMaterialId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) },
                typeof(ExchangeObject),
                null);

            // The delegate's result is cast to ExchangeObject, as declared in the ActionInfo.
            return (ExchangeObject) _workFunc(actionInfo);
        }

        public ExchangeCollection GetParentMaterialLookupCollectionForDraftMaterial(
            [HiXClassId(ClassId = "METINGEN_MEASESIMD")] HiXObjectReference draftSessionInsertedMaterialId,
            ServiceQueryOptions options
        )
        {
            // The draft reference and query options are packed under the same parameter names the
            // contract method uses.
            var actionInfo = new ActionInfo("GetParentMaterialLookupCollectionForDraftMaterial", 
                @"http://schemas.zenrenor.com/platformservices/servicecontract/IInsertedMaterialsService/GetParentMaterialLookupCollectionForDraftMaterial", 
                @"http://schemas.zenrenor.com/platformservices/servicecontract/IInsertedMaterialsService/GetParentMaterialLookupCollectionForDraftMaterialResponse", 
                new [] { new ActionParameterInfo("draftSessionInsertedMaterialId", typeof(HiXObjectReference), draftSessionInsertedMaterialId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },
                typeof(ExchangeCollection),
                null);

            // The delegate's result is narrowed to the collection type that was declared in the
            // ActionInfo.
            return (ExchangeCollection) _workFunc(actionInfo);
        }

        public ExchangeCollection GetPhysiciansLookupCollectionForDraftMaterialField(
            [HiXClassId(ClassId = "METINGEN_MEASESIMD")] HiXObjectReference draftSessionInsertedMaterialId,
            string fieldName,
            ServiceQueryOptions options
        )
        {
            // fieldName goes through as a plain string with typeof(string) recorded, so it is sent
            // as it stands, null included.
            var actionInfo = new ActionInfo("GetPhysiciansLookupCollectionForDraftMaterialField", 
                @"http://schemas.zenrenor.com/platformservices/servicecontract/IInsertedMaterialsService/GetPhysiciansLookupCollectionForDraftMaterialField", 
                @"http://schemas.zenrenor.com/platformservices/servicecontract/IInsertedMaterialsService/GetPhysiciansLookupCollectionForDraftMaterialFieldResponse", 
                new [] { new ActionParameterInfo("draftSessionInsertedMaterialId", typeof(HiXObjectReference), draftSessionInsertedMaterialId), new ActionParameterInfo("fieldName", typeof(string), fieldName), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },
                typeof(ExchangeCollection),
                null);

            // The delegate's result is cast to ExchangeCollection, as declared in the ActionInfo.
            return (ExchangeCollection) _workFunc(actionInfo);
        }

        public ExchangeObject UpdateDraftSessionInsertedMaterial(
            [HiXClassId(ClassId = "METINGEN_MEASESIMD")] HiXObjectReference draftSessionInsertedMaterialId,
            SessionInsertedMaterialPostData postData,
            ServiceViewOptions options
        )
        {
            // The post data object is handed over as an argument value with its declared type; the
            // proxy neither inspects nor copies its fields.
            var actionInfo = new ActionInfo("UpdateDraftSessionInsertedMaterial", 
                @"http://schemas.zenrenor.com/platformservices/servicecontract/IInsertedMaterialsService/UpdateDraftSessionInsertedMaterial", 
                @"http://schemas.zenrenor.com/platformservices/servicecontract/IInsertedMaterialsService/UpdateDraftSessionInsertedMaterialResponse", 
                new [] { new ActionParameterInfo("draftSessionInsertedMaterialId", typeof(HiXObjectReference), draftSessionInsertedMaterialId), new ActionParameterInfo("postData", typeof(SessionInsertedMaterialPostData), postData), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) },
                typeof(ExchangeObject),
                null);

            // Whatever object the delegate returns is cast to ExchangeObject, as declared in the
            // ActionInfo.
            return (ExchangeObject) _workFunc(actionInfo);
        }

        public ExchangeObject ValidateAndConvertDraftToRegistration(
            [HiXClassId(ClassId = "METINGEN_MEASESIMD")] HiXObjectReference draftSessionInsertedMaterialId,
            ServiceViewOptions options
        )
        {
            // Takes the same arguments as the other draft calls; only the action name and URIs
            // differ, so the delegate routes the call by those.
            var actionInfo = new ActionInfo("ValidateAndConvertDraftToRegistration", 
                @"http://schemas.zenrenor.com/platformservices/servicecontract/IInsertedMaterialsService/ValidateAndConvertDraftToRegistration", 
                @"http://schemas.zenrenor.com/platformservices/servicecontract/IInsertedMaterialsService/ValidateAndConvertDraftToRegistrationResponse", 
                new [] { new ActionParameterInfo("draftSessionInsertedMaterialId", typeof(HiXObjectReference), draftSessionInsertedMaterialId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) },
                typeof(ExchangeObject),
                null);

            // The delegate's result is cast to ExchangeObject; a different type would throw
            // InvalidCastException here.
            return (ExchangeObject) _workFunc(actionInfo);
        }

        public void DeleteDraftSessionInsertedMaterial(
            [HiXClassId(ClassId = "METINGEN_MEASESIMD")] HiXObjectReference draftSessionInsertedMaterialId
        )
        {
            // typeof(void) is recorded as the return type, which tells the work delegate that no
            // result is expected.
            var actionInfo = new ActionInfo("DeleteDraftSessionInsertedMaterial", 
                @"http://schemas.zenrenor.com/platformservices/servicecontract/IInsertedMaterialsService/DeleteDraftSessionInsertedMaterial", 
                @"http://schemas.zenrenor.com/platformservices/servicecontract/IInsertedMaterialsService/DeleteDraftSessionInsertedMaterialResponse", 
                new [] { new ActionParameterInfo("draftSessionInsertedMaterialId", typeof(HiXObjectReference), draftSessionInsertedMaterialId) },
                typeof(void),
                null);

            // The delegate's return value is discarded, but any exception it throws still
            // propagates to the caller.
            _workFunc(actionInfo);
        }
    }
}

#pragma warning restore 1591
