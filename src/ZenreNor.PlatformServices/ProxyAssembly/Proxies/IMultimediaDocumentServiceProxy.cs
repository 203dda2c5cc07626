/*
 * Exposes the document service contract as four methods, each of which builds an ActionInfo and
 * passes it to the synchronous work delegate. AddDocumentForPatient sends a configuration
 * reference, raw document bytes and view options and expects an ExchangeObject. The three query
 * methods send only ServiceQueryOptions, expect an ExchangeCollection and differ only in the
 * action name and URIs. The only state is the two delegates set in the constructor, and no method
 * changes them, so calls do not depend on one another's order.
 */
using System;
using System.Threading.Tasks;

using ZenreNor.PlatformServices.MultiMedia.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    public sealed class IMultimediaDocumentServiceProxy : IMultimediaDocumentService, IServiceProxy
    {
        private readonly Func<Shared.Utilities.ActionInfo, object> _workFunc;
        private readonly Func<Shared.Utilities.ActionInfo, Task<object>> _workAsyncFunc;

        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            // Returns NewProxy itself as a CreateServiceProxyDelegate; invoking that delegate with
            // two work functions yields a new instance of this proxy.
            return NewProxy;
        }

        public static IServiceProxy NewProxy(Func<Shared.Utilities.ActionInfo, object> workFunc, Func<Shared.Utilities.ActionInfo, Task<object>> workAsyncFunc)
        {
            return new IMultimediaDocumentServiceProxy(workFunc, workAsyncFunc);
        }

        public IMultimediaDocumentServiceProxy(Func<Shared.Utilities.ActionInfo, object> workFunc, Func<Shared.Utilities.ActionInfo, Task<object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }

        public ExchangeObject AddDocumentForPatient([HiXClassId(ClassId = "MULTIMED_MULCONF")] HiXObjectReference config, byte[] data, ServiceViewOptions options)
        {
            // Only the parameter name, declared type and value reach the ActionInfo, so the
            // HiXClassId attribute on config is not copied into it. The byte array goes into the
            // list as given, with no length or null check, so an empty or null array is passed on
            // to the delegate as is.
            var actionInfo = new Shared.Utilities.ActionInfo("AddDocumentForPatient",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaDocumentService/AddDocumentForPatient",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaDocumentService/AddDocumentForPatientResponse",
                new[]
                {
                    new ActionParameterInfo("config", typeof(HiXObjectReference), config),
                    new ActionParameterInfo("data", typeof(byte[]), data),
                    new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
                },
                typeof(ExchangeObject),
                null);
            return (ExchangeObject)_workFunc(actionInfo);
        }

        public ExchangeCollection GetFilteredStudyDocumentsForPatient(ServiceQueryOptions options)
        {
            // This method has the same shape as the two query methods below it. A new query method
            // needs its own name string and both URIs changed together, because nothing ties them
            // to the C# method name.
            var actionInfo = new Shared.Utilities.ActionInfo("GetFilteredStudyDocumentsForPatient",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaDocumentService/GetFilteredStudyDocumentsForPatient",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaDocumentService/GetFilteredStudyDocumentsForPatientResponse",
                new[]
                {
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                },
                typeof(ExchangeCollection),
                null);
            return (ExchangeCollection)_workFunc(actionInfo);
        }

        public ExchangeCollection GetPatientPortalDocuments(ServiceQueryOptions options)
        {
            var actionInfo = new Shared.Utilities.ActionInfo("GetPatientPortalDocuments",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaDocumentService/GetPatientPortalDocuments",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaDocumentService/GetPatientPortalDocumentsResponse",
                new[]
                {
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                },
                typeof(ExchangeCollection),
                null);
            return (ExchangeCollection)_workFunc(actionInfo);
        }

        public ExchangeCollection GetHealthcareWorkerPortalDocuments(ServiceQueryOptions options)
        {
            var actionInfo = new Shared.Utilities.ActionInfo("GetHealthcareWorkerPortalDocuments",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaDocumentService/GetHealthcareWorkerPortalDocuments",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaDocumentService/GetHealthcareWorkerPortalDocumentsResponse",
                new[]
                {
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                },
                typeof(ExchangeCollection),
                null);
            // Returns null if the delegate returns null; an object of any other type throws
            // InvalidCastException here.
            return (ExchangeCollection)_workFunc(actionInfo);
        }
    }
}
