/*
 * Stores a signature annotation drawn on the device by sending its canvas size, type and detail
 * collection, plus an optional drawing control configuration, to AddNewAnnotationAsync. The
 * service's ExchangeObject is returned without being awaited. Unlike the document and draft
 * definitions beside it, it does not override DataAccessMode, so the base class default applies.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Repositories;
using ZenreNor.PlatformServices.MultiMedia.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Multimedia.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IMultimediaAnnotationsServiceAsync), nameof(IMultimediaAnnotationsServiceAsync.AddNewAnnotationAsync))]
    public class AddSignatureAnnotationServiceCallDefinition :
        HasServiceCallDefinition<IMultimediaAnnotationsServiceAsync, ExchangeObject>, ISupportsCache, IPerformLiveCallDuringOfflineMode
    {
        private readonly Annotation _mobileAnnotation;
        private readonly HiXObjectReference _drawingControlConfig;

        public AddSignatureAnnotationServiceCallDefinition(Annotation mobileAnnotation, HiXObjectReference drawingControlConfig)
        {
            // Only the annotation is mandatory; a null drawing control configuration is accepted
            // and forwarded unchanged.
            _mobileAnnotation = mobileAnnotation ?? throw new ArgumentNullException(nameof(mobileAnnotation));
            _drawingControlConfig = drawingControlConfig;
        }
        public IEnumerable<CacheInput> Inputs => null;

        protected override string ResultClassId => "MULTIMED_DDRANNOTA";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Store;

        protected override Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var viewOptions = CreateViewOptions(context, serviceDataOptions: ServiceDataOptions.SynchronizeObjectHandle);
            ((ServiceQueryOptionsBase)viewOptions).DataTemplate = "DdrAnnotation";
            return GetService(context).AddNewAnnotationAsync(
                _mobileAnnotation.CanvasHeight,
                _mobileAnnotation.CanvasWidth,
                _mobileAnnotation.Type,
                _mobileAnnotation.AnnotationDetailCollection,
                _drawingControlConfig,
                viewOptions);
        }
    }
}
