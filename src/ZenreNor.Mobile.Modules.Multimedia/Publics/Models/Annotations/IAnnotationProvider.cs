using ZenreNor.PlatformServices.MultiMedia.Contracts;

namespace ZenreNor.Mobile.Modules.Multimedia.Publics.Models.Annotations
{
    /// <summary>
    /// Gives the annotation drawn in a drawing (signature) view.
    /// </summary>
    public interface IAnnotationProvider
    {
        /// <summary>
        /// The annotation drawn so far.
        /// </summary>
        Annotation GetCurrentAnnotation();

        /// <summary>
        /// Allows or blocks drawing.
        /// </summary>
        void SetIsEnabled(bool isEnabled);
    }
}
