// Stand-in for the signature's drawing surface (on a phone a touch canvas that draws the finger's strokes with SkiaSharp
// and is the view model's IRenderer; no part holds one): a white box on which each tap draws one stroke, a line from
// its top left quarter to its bottom right quarter, as a finger would draw it (the launcher taps it by its number).
// The strokes are drawn on its bitmap with the view model's colour and width; a signature given as annotation XML is
// not drawn again (SetAnnotations draws nothing).
using System.Collections.Generic;
using SkiaSharp;
using Xamarin.Forms;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Renderer;

namespace ZenreNor.Mobile.Modules.Multimedia.Presentation.XF.Views
{
    /// <summary>
    /// The surface a signature is drawn on: each tap draws a stroke.
    /// </summary>
    public class SignatureSurface : BoxView, IRenderer
    {
        /// <summary>
        /// Creates the surface; a tap draws a stroke.
        /// </summary>
        public SignatureSurface()
        {
            GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(DrawStroke) });
        }

        /// <inheritdoc />
        public List<SKPath> CompletedPaths { get; } = new List<SKPath>();

        /// <inheritdoc />
        public SKBitmap SaveBitmap { get; } = new SKBitmap(400, 200);

        /// <inheritdoc />
        public SKPaint Paint { get; } = new SKPaint { Style = SKPaintStyle.Stroke, IsAntialias = true };

        /// <inheritdoc />
        public void SetAnnotations(string annotationXml)
        {
        }

        /// <inheritdoc />
        public void SetColorAndStrokeWidth(string color, float strokeWidth)
        {
            Paint.Color = SKColor.Parse(color);
            Paint.StrokeWidth = strokeWidth;
        }

        /// <summary>
        /// Wipes the strokes.
        /// </summary>
        public void Clear()
        {
            CompletedPaths.Clear();
            SaveBitmap.Erase(SKColors.White);
        }

        private void DrawStroke()
        {
            var path = new SKPath();
            path.MoveTo(SaveBitmap.Width / 4f, SaveBitmap.Height / 4f);
            path.LineTo(SaveBitmap.Width * 3 / 4f, SaveBitmap.Height * 3 / 4f);
            using (var canvas = new SKCanvas(SaveBitmap))
            {
                canvas.DrawPath(path, Paint);
            }

            CompletedPaths.Add(path);
        }
    }
}
