using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using ZenreNor.PlatformServices.MultiMedia.Contracts;
using ZenreNor.PlatformServices.MultiMedia.Contracts.Enums;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    public sealed class IMultimediaAnnotationsServiceProxy : IMultimediaAnnotationsService, IServiceProxy
    {
        private readonly Func<Shared.Utilities.ActionInfo, object> _workFunc;
        private readonly Func<Shared.Utilities.ActionInfo, Task<object>> _workAsyncFunc;

        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }

        public static IServiceProxy NewProxy(Func<Shared.Utilities.ActionInfo, object> workFunc, Func<Shared.Utilities.ActionInfo, Task<object>> workAsyncFunc)
        {
            return new IMultimediaAnnotationsServiceProxy(workFunc, workAsyncFunc);
        }

        /// <summary>
        /// Stores both delegates as given, with no null check, so a null workFunc only surfaces as
        /// a NullReferenceException once AddNewAnnotation runs.
        /// </summary>
        public IMultimediaAnnotationsServiceProxy(Func<Shared.Utilities.ActionInfo, object> workFunc, Func<Shared.Utilities.ActionInfo, Task<object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }

        public ExchangeObject AddNewAnnotation(int canvasHeight, int canvasWidth, AnnotationType type, List<AnnotationDetail> annotationDetails, [HiXClassId(ClassId = "VRLIJST_TREELAY"), HiXParameter(true)] HiXObjectReference questionItem, ServiceViewOptions options)
        {
            // The parameter names are string literals that mirror the C# parameter names in
            // signature order, and renaming a parameter does not update them; the attributes on
            // questionItem are not carried into the ActionParameterInfo.
            var actionInfo = new Shared.Utilities.ActionInfo("AddNewAnnotation",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaAnnotationsService/AddNewAnnotation",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaAnnotationsService/AddNewAnnotationResponse",
                new[]
                {
                    new ActionParameterInfo("canvasHeight", typeof(int), canvasHeight),
                    new ActionParameterInfo("canvasWidth", typeof(int), canvasWidth),
                    new ActionParameterInfo("type", typeof(AnnotationType), type),
                    new ActionParameterInfo("annotationDetails", typeof(List<AnnotationDetail>), annotationDetails),
                    new ActionParameterInfo("questionItem", typeof(HiXObjectReference), questionItem),
                    new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
                },
                typeof(ExchangeObject),
                null);
            // A null result casts to null, while a non-null object of any other type throws
            // InvalidCastException.
            return (ExchangeObject)_workFunc(actionInfo);
        }
    }
}
