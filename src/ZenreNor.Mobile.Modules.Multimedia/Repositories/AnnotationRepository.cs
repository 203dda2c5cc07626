/*
 * Sends a signature annotation to the service and returns the object the service hands back, typed
 * as IDdrAnnotation.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Multimedia.Models.Annotations;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Models.Annotations;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Repositories;
using ZenreNor.Mobile.Modules.Multimedia.ServiceCallDefinitions;
using ZenreNor.PlatformServices.MultiMedia.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Multimedia.Repositories
{
    public class AnnotationRepository : Repository, IAnnotationRepository
    {
        /// <summary>
        /// Builds an object service caller for the add-signature definition, runs it, and returns
        /// the Result of the executed call, mapped to DdrAnnotation behind the interface; nothing
        /// here catches exceptions.
        /// </summary>
        public async Task<IDdrAnnotation> AddSignatureAnnotationAsync(Annotation mobileAnnotation, HiXObjectReference drawingControlConfig)
        {
            return (await this.Factory.CreateObjectServiceCaller<IDdrAnnotation, DdrAnnotation>(new AddSignatureAnnotationServiceCallDefinition(mobileAnnotation, drawingControlConfig)).ExecuteAsync()).Result;
        }
    }
}
