using System.Collections.Generic;
using SkiaSharp;

namespace ZenreNor.Mobile.Modules.Multimedia.Publics.Renderer
{
    /// <summary>
    /// Draws the paths of a drawing (signature) view.
    /// </summary>
    public interface IRenderer
    {
        /// <summary>
        /// The paths drawn so far.
        /// </summary>
        List<SKPath> CompletedPaths { get; }

        /// <summary>
        /// The bitmap the paths are drawn on.
        /// </summary>
        SKBitmap SaveBitmap { get; }

        /// <summary>
        /// The paint the paths are drawn with.
        /// </summary>
        SKPaint Paint { get; }

        /// <summary>
        /// Draws the annotations of the given xml.
        /// </summary>
        void SetAnnotations(string annotationXml);

        /// <summary>
        /// Sets the colour and width of the paths to draw.
        /// </summary>
        void SetColorAndStrokeWidth(string color, float strokeWidth);
    }
}
