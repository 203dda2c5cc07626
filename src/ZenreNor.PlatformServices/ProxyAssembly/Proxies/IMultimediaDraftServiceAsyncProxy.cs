/*
 * Implements the asynchronous multimedia draft contract with two operations:
 * AddDraftDocumentWithPrivacyAsync, which sends a configuration reference and a byte payload and
 * returns an ExchangeObject, and ConvertDraftToDocumentAsync, which sends seven arguments and
 * returns no value. Both describe the call as an ActionInfo and await the asynchronous work
 * delegate stored by the constructor, which NewProxy calls to build instances for the
 * CreateServiceProxyDelegate factory. The two calls share nothing but the readonly delegates.
 */
#pragma warning disable CS1591

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    public sealed class IMultimediaDraftServiceAsyncProxy : global::ZenreNor.PlatformServices.MultiMedia.Contracts.IMultimediaDraftServiceAsync, global::ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy
    {
        /// <summary>
        /// Handing out NewProxy as a delegate lets code that holds only the
        /// CreateServiceProxyDelegate type build draft proxies.
        /// </summary>
        public static ZenreNor.PlatformServices.Shared.Utilities.CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }

        public static ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy NewProxy(global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> workFunc, global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, global::System.Threading.Tasks.Task<object>> workAsyncFunc)
        {
            return new IMultimediaDraftServiceAsyncProxy(workFunc, workAsyncFunc);
        }

        /// <summary>
        /// The delegates are kept exactly as passed; the proxy does not validate them.
        /// </summary>
        public IMultimediaDraftServiceAsyncProxy(global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> workFunc, global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, global::System.Threading.Tasks.Task<object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }

        /// <summary>
        /// Only the configuration's name, declared type and value reach the ActionInfo; its
        /// HiXClassId attribute stays on the signature.
        /// </summary>
        public async global::System.Threading.Tasks.Task<global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject> AddDraftDocumentWithPrivacyAsync([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute(ClassId = "MULTIMED_MULCONF")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference configuration, byte[] data, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
        {
            // Lists configuration, data and options in signature order with their declared types
            // and names ExchangeObject as the result type; the data array goes in with no length
            // or null check.
            global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("AddDraftDocumentWithPrivacyAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaDraftService/AddDraftDocumentWithPrivacy", "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaDraftService/AddDraftDocumentWithPrivacyResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] { new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("configuration", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), configuration), new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("data", typeof(byte[]), data), new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options) }, typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), null);
            // The task's object result is cast to ExchangeObject; a non-null result of another
            // type throws InvalidCastException.
            return (global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)await _workAsyncFunc.Invoke(actionInfo).ConfigureAwait(false);
        }

        /// <summary>
        /// Of the five reference arguments, bodyPart and laterality also carry HiXParameter(true);
        /// documentName and isPrivacy are plain values.
        /// </summary>
        public async global::System.Threading.Tasks.Task ConvertDraftToDocumentAsync([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MULTIMED_MULTDRFT")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference draft, [global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute(ClassId = "MULTIMED_MULCONF")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference configuration, [global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute(ClassId = "MULTIMED_MULTCATE")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference category, [global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MULTIMED_BODYPARTS")][global::ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(true)] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference bodyPart, [global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MULTIMED_LATERALITY")][global::ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(true)] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference laterality, string documentName, bool isPrivacy)
        {
            // Seven entries follow signature order, from draft to isPrivacy; a call with
            // documentName "scan" and isPrivacy false records ("documentName", string, "scan") and
            // ("isPrivacy", bool, false), and typeof(void) is recorded as the result type because
            // the method returns a plain Task.
            global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("ConvertDraftToDocumentAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaDraftService/ConvertDraftToDocument", "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaDraftService/ConvertDraftToDocumentResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] { new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("draft", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), draft), new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("configuration", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), configuration), new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("category", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), category), new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("bodyPart", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), bodyPart), new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("laterality", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), laterality), new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("documentName", typeof(string), documentName), new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("isPrivacy", typeof(bool), isPrivacy) }, typeof(void), null);
            // The delegate's task is still a Task of object, but its result is discarded; awaiting
            // it means a fault in the work delegate surfaces to the caller of
            // ConvertDraftToDocumentAsync.
            await _workAsyncFunc.Invoke(actionInfo).ConfigureAwait(false);
        }

        /// <summary>
        /// Synchronous counterpart of the work delegate, with the same ActionInfo input and a
        /// directly returned object.
        /// </summary>
        private readonly global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> _workFunc;

        /// <summary>
        /// Both draft methods invoke this delegate; it must be non-null before either is called, or
        /// the call throws NullReferenceException.
        /// </summary>
        private readonly global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, global::System.Threading.Tasks.Task<object>> _workAsyncFunc;
	}
}

#pragma warning restore CS1591
