/*
 * Forwards the draft service contract to a work delegate by describing each call as an ActionInfo.
 * AddDraftDocumentWithPrivacy sends a configuration reference, document bytes and view options,
 * and returns the delegate's result as an ExchangeObject. ConvertDraftToDocument sends seven
 * arguments and declares typeof(void) as its result type, so the delegate's return value is
 * ignored.
 */
using System;
using System.Threading.Tasks;

using ZenreNor.PlatformServices.MultiMedia.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    public sealed class IMultimediaDraftServiceProxy : IMultimediaDraftService, IServiceProxy
    {
        private readonly Func<Shared.Utilities.ActionInfo, object> _workFunc;
        private readonly Func<Shared.Utilities.ActionInfo, Task<object>> _workAsyncFunc;

        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }

        public static IServiceProxy NewProxy(Func<Shared.Utilities.ActionInfo, object> workFunc, Func<Shared.Utilities.ActionInfo, Task<object>> workAsyncFunc)
        {
            return new IMultimediaDraftServiceProxy(workFunc, workAsyncFunc);
        }

        /// <summary>
        /// Both delegates live in readonly fields for the instance's lifetime, and nothing here
        /// replaces or clears them.
        /// </summary>
        public IMultimediaDraftServiceProxy(Func<Shared.Utilities.ActionInfo, object> workFunc, Func<Shared.Utilities.ActionInfo, Task<object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }

        public ExchangeObject AddDraftDocumentWithPrivacy([HiXClassId(ClassId = "MULTIMED_MULCONF")] HiXObjectReference configuration, byte[] data, ServiceViewOptions options)
        {
            // The literal "configuration" mirrors this method's parameter name, unlike the
            // "config" used by AddDocumentForPatient in the document proxy. The two must not be
            // swapped when code is copied between them.
            var actionInfo = new Shared.Utilities.ActionInfo("AddDraftDocumentWithPrivacy",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaDraftService/AddDraftDocumentWithPrivacy",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaDraftService/AddDraftDocumentWithPrivacyResponse",
                new[]
                {
                    new ActionParameterInfo("configuration", typeof(HiXObjectReference), configuration),
                    new ActionParameterInfo("data", typeof(byte[]), data),
                    new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
                },
                typeof(ExchangeObject),
                null);
            return (ExchangeObject)_workFunc(actionInfo);
        }

        public void ConvertDraftToDocument([HiXClassId("MULTIMED_MULTDRFT")] HiXObjectReference draft, [HiXClassId(ClassId = "MULTIMED_MULCONF")] HiXObjectReference configuration, [HiXClassId(ClassId = "MULTIMED_MULTCATE")] HiXObjectReference category, [HiXClassId("MULTIMED_BODYPARTS"), HiXParameter(true)] HiXObjectReference bodyPart, [HiXClassId("MULTIMED_LATERALITY"), HiXParameter(true)] HiXObjectReference laterality, string documentName, bool isPrivacy)
        {
            // The seven entries follow signature order. bodyPart and laterality carry
            // HiXParameter(true), like questionItem in the annotations proxy, but only their name,
            // type and value are recorded. The attributes therefore do not reach the delegate
            // through this list.
            var actionInfo = new Shared.Utilities.ActionInfo("ConvertDraftToDocument",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaDraftService/ConvertDraftToDocument",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaDraftService/ConvertDraftToDocumentResponse",
                new[]
                {
                    new ActionParameterInfo("draft", typeof(HiXObjectReference), draft),
                    new ActionParameterInfo("configuration", typeof(HiXObjectReference), configuration),
                    new ActionParameterInfo("category", typeof(HiXObjectReference), category),
                    new ActionParameterInfo("bodyPart", typeof(HiXObjectReference), bodyPart),
                    new ActionParameterInfo("laterality", typeof(HiXObjectReference), laterality),
                    new ActionParameterInfo("documentName", typeof(string), documentName),
                    new ActionParameterInfo("isPrivacy", typeof(bool), isPrivacy)
                },
                typeof(void),
                null);
            // The result is discarded, so a failure reaches the caller only as an exception thrown
            // by the delegate.
            _workFunc(actionInfo);
        }
    }
}
