using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Models.Annotations;
using ZenreNor.PlatformServices.MultiMedia.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Multimedia.Publics.Repositories
{
    /// <summary>
    /// Saves drawn annotations.
    /// </summary>
    public interface IAnnotationRepository : IRepository
    {
        /// <summary>
        /// Saves a signature annotation for a drawing control.
        /// </summary>
        Task<IDdrAnnotation> AddSignatureAnnotationAsync(Annotation mobileAnnotation, HiXObjectReference drawingControlConfig);
    }
}
