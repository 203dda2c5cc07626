using System;
using Android.Content;
using Android.Graphics;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using Xamarin.Forms.Platform.Android;
using View = Android.Views.View;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid.Controls
{
    /// <summary>
    /// Native view that draws its <see cref="ShapeView"/> in its bounds: a box, a circle, or a circle indicator (a ring
    /// in the border color around a filled dot).
    /// </summary>
    internal class Shape : View
    {
        private readonly float _density;

        /// <param name="density">The display density, converting the border width to pixels.</param>
        /// <param name="context">The context.</param>
        public Shape(float density, Context context) : base(context)
        {
            _density = density;
        }

        /// <summary>
        /// Gets or sets the shape drawn; its values are read on every draw.
        /// </summary>
        public ShapeView ShapeView { get; set; }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);
            if (ShapeView == null)
            {
                return;
            }

            float border = (float)ShapeView.BorderWidth * _density;
            // The border is stroked on the edge of the area, so the area is inset by half its width.
            var area = new RectF(border / 2, border / 2, Width - border / 2, Height - border / 2);
            float radius = Math.Min(area.Right - area.Left, area.Bottom - area.Top) / 2;

            switch (ShapeView.ShapeType)
            {
                case ShapeType.Box:
                    Draw(ShapeView.Color, Paint.Style.Fill, 0, paint => canvas.DrawRect(area, paint));
                    Draw(ShapeView.BorderColor, Paint.Style.Stroke, border, paint => canvas.DrawRect(area, paint));
                    break;

                case ShapeType.Circle:
                    Draw(ShapeView.Color, Paint.Style.Fill, 0, paint => canvas.DrawCircle(area.CenterX(), area.CenterY(), radius, paint));
                    Draw(ShapeView.BorderColor, Paint.Style.Stroke, border, paint => canvas.DrawCircle(area.CenterX(), area.CenterY(), radius, paint));
                    break;

                case ShapeType.CircleIndicator:
                    // The dot leaves a gap as wide as the ring between itself and the ring.
                    Draw(ShapeView.Color, Paint.Style.Fill, 0, paint => canvas.DrawCircle(area.CenterX(), area.CenterY(), Math.Max(0, radius - 2 * border), paint));
                    Draw(ShapeView.BorderColor, Paint.Style.Stroke, border, paint => canvas.DrawCircle(area.CenterX(), area.CenterY(), radius, paint));
                    break;
            }
        }

        /// <summary>
        /// Draws with a paint of the color; a default color or a zero-width stroke draws nothing.
        /// </summary>
        private static void Draw(Xamarin.Forms.Color color, Paint.Style style, float strokeWidth, Action<Paint> draw)
        {
            if (color == Xamarin.Forms.Color.Default || (style == Paint.Style.Stroke && strokeWidth <= 0))
            {
                return;
            }

            var paint = new Paint { Color = color.ToAndroid(), StrokeWidth = strokeWidth };
            paint.SetStyle(style);
            draw(paint);
        }
    }
}
