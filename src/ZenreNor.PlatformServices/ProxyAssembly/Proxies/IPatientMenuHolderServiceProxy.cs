/*
 * Implements the patient menu holder contract by describing each query as an ActionInfo and
 * passing it to a caller-supplied delegate instead of computing anything locally. NewProxyDelegate
 * hands out NewProxy as a CreateServiceProxyDelegate, and NewProxy and the constructor both take
 * the same pair of work delegates: one synchronous returning object, one returning Task<object>.
 * Both query methods build an ActionInfo from the operation name, its action and response
 * identifiers, the named and typed arguments and the expected return type. Each then runs the
 * synchronous delegate and casts its result to ExchangeCollection, so the delegate's
 * implementation decides how the call is actually carried out.
 */
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    public sealed class IPatientMenuHolderServiceProxy : global::ZenreNor.PlatformServices.Nutrition.Contracts.IPatientMenuHolderService, global::ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy
    {
        /// <summary>
        /// Returns NewProxy as a delegate instance, so NewProxy's signature has to match
        /// CreateServiceProxyDelegate.
        /// </summary>
        public static global::ZenreNor.PlatformServices.Shared.Utilities.CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }

        /// <summary>
        /// A plain factory over the constructor, with no caching, so every call yields a new proxy
        /// bound to the given delegates.
        /// </summary>
        public static global::ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy NewProxy(global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> workFunc, global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, global::System.Threading.Tasks.Task<object>> workAsyncFunc)
        {
            return new IPatientMenuHolderServiceProxy(workFunc, workAsyncFunc);
        }

        /// <summary>
        /// Both delegates are stored as given, without null checks, and are never replaced
        /// afterwards because the fields are readonly.
        /// </summary>
        public IPatientMenuHolderServiceProxy(global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> workFunc, global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, global::System.Threading.Tasks.Task<object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }

        /// <summary>
        /// menuTargetGroup carries HiXParameterAttribute(true) and two HiXClassIdAttribute uses
        /// with the same class id, one positional and one named. The method body never reads these
        /// attributes.
        /// </summary>
        public global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetPatientMenuHolders(global::System.DateTime date, [global::ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(true)][global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("NUT_MENUTARGETGROUP")][global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute(ClassId="NUT_MENUTARGETGROUP")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference menuTargetGroup, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
        {
            // The three arguments are listed in signature order, with their declared types taken
            // from typeof rather than from the values. A null menuTargetGroup or options is
            // therefore still recorded as HiXObjectReference or ServiceQueryOptions.
            var workInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetPatientMenuHolders", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuHolderService/GetPatientMenuHolders", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuHolderService/GetPatientMenuHoldersResponse", new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] { new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("date", typeof(System.DateTime), date), new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("menuTargetGroup", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), menuTargetGroup), new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options) }, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), null);
            // An InvalidCastException arises if the delegate returns something other than
            // ExchangeCollection, while null is returned unchanged.
            return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)_workFunc.Invoke(workInfo);
        }

        /// <summary>
        /// Only location carries HiXParameterAttribute(true). Each reference parameter has its own
        /// HiXClassIdAttribute class id.
        /// </summary>
        public global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetPatientMenuHoldersForPatientSelection(global::System.DateTime date, [global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute(ClassId="NUT_MENUTARGETGROUP")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference menuTargetGroup, [global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute(ClassId="NUT_MEAL")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference mealMoment, [global::ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(true)][global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute(ClassId="CSZISLIB_LOCATION")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference location, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
        {
            // Five ActionParameterInfo entries follow the signature order: date, menuTargetGroup,
            // mealMoment, location, options. For example, a call with a null location still yields
            // five entries, with the fourth holding null and declared as HiXObjectReference.
            // Reordering parameters in the signature without updating this array would send values
            // under the wrong names.
            var workInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetPatientMenuHoldersForPatientSelection", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuHolderService/GetPatientMenuHoldersForPatientSelection", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuHolderService/GetPatientMenuHoldersForPatientSelectionResponse", new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] { new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("date", typeof(System.DateTime), date), new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("menuTargetGroup", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), menuTargetGroup), new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("mealMoment", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), mealMoment), new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("location", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), location), new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options) }, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), null);
            // Uses the same synchronous path and cast as GetPatientMenuHolders, so a delegate must
            // return an ExchangeCollection or null for both queries.
            return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)_workFunc.Invoke(workInfo);
        }

        /// <summary>
        /// Supplied once at construction and invoked by both query methods, which pass it an
        /// ActionInfo and return its result.
        /// </summary>
        private readonly global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> _workFunc;
        private readonly global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, global::System.Threading.Tasks.Task<object>> _workAsyncFunc;
    }
}
