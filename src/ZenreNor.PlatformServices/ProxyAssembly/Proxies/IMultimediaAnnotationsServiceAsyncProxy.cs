/*
 * Exposes the asynchronous multimedia annotations contract through a proxy whose one method,
 * AddNewAnnotationAsync, packs its six arguments into an ActionInfo and awaits the asynchronous
 * work delegate for the result. The delegates come in through NewProxy or the constructor and stay
 * fixed for the proxy's lifetime, since both fields are readonly. Documentation warnings are
 * suppressed for the public members in between.
 */
#pragma warning disable CS1591

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    public sealed class IMultimediaAnnotationsServiceAsyncProxy : global::ZenreNor.PlatformServices.MultiMedia.Contracts.IMultimediaAnnotationsServiceAsync, global::ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy
    {
        public static ZenreNor.PlatformServices.Shared.Utilities.CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }

        /// <summary>
        /// Matches the CreateServiceProxyDelegate shape that NewProxyDelegate returns, building a
        /// fresh proxy per call around the given delegates.
        /// </summary>
        public static ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy NewProxy(global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> workFunc, global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, global::System.Threading.Tasks.Task<object>> workAsyncFunc)
        {
            return new IMultimediaAnnotationsServiceAsyncProxy(workFunc, workAsyncFunc);
        }

        /// <summary>
        /// Neither delegate is checked here; a null workAsyncFunc only shows up as a
        /// NullReferenceException when AddNewAnnotationAsync invokes it.
        /// </summary>
        public IMultimediaAnnotationsServiceAsyncProxy(global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> workFunc, global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, global::System.Threading.Tasks.Task<object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }

        /// <summary>
        /// The HiXClassId and HiXParameter attributes sit on questionItem in the signature, but the
        /// ActionInfo built below records only each parameter's name, declared type and value.
        /// </summary>
        public async global::System.Threading.Tasks.Task<global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject> AddNewAnnotationAsync(int canvasHeight, int canvasWidth, global::ZenreNor.PlatformServices.MultiMedia.Contracts.Enums.AnnotationType type, global::System.Collections.Generic.List<global::ZenreNor.PlatformServices.MultiMedia.Contracts.AnnotationDetail> annotationDetails, [global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute(ClassId = "VRLIJST_TREELAY")][global::ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(true)] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference questionItem, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
        {
            // Entries follow signature order; a call with height 600 and width 800 yields
            // ("canvasHeight", int, 600) then ("canvasWidth", int, 800), followed by type,
            // annotationDetails, questionItem and options, with ExchangeObject as the declared
            // result type.
            global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("AddNewAnnotationAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaAnnotationsService/AddNewAnnotation", "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaAnnotationsService/AddNewAnnotationResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] { new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("canvasHeight", typeof(int), canvasHeight), new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("canvasWidth", typeof(int), canvasWidth), new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("type", typeof(global::ZenreNor.PlatformServices.MultiMedia.Contracts.Enums.AnnotationType), type), new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("annotationDetails", typeof(global::System.Collections.Generic.List<global::ZenreNor.PlatformServices.MultiMedia.Contracts.AnnotationDetail>), annotationDetails), new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("questionItem", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), questionItem), new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options) }, typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), null);
            // A non-null result that is not an ExchangeObject makes the cast throw
            // InvalidCastException, and a faulted task rethrows its exception at this await.
            return (global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)await _workAsyncFunc.Invoke(actionInfo).ConfigureAwait(false);
        }

        /// <summary>
        /// Synchronous form of the work delegate: same ActionInfo input, result returned directly
        /// rather than as a task.
        /// </summary>
        private readonly global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> _workFunc;

        /// <summary>
        /// The delegate AddNewAnnotationAsync routes through; it receives the ActionInfo and
        /// produces the result as a Task of object.
        /// </summary>
        private readonly global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, global::System.Threading.Tasks.Task<object>> _workAsyncFunc;
	}
}

#pragma warning restore CS1591
