using Android.Content;
using Android.Views;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid.Controls.Camera
{
    /// <summary>
    /// A <see cref="TextureView"/> that keeps an aspect ratio: it measures itself as large as it can within the space
    /// offered while keeping the ratio set with <see cref="SetAspectRatio"/>.
    /// </summary>
    internal class AutoFitTextureView : TextureView
    {
        private int _ratioWidth;
        private int _ratioHeight;

        public AutoFitTextureView(Context context) : base(context)
        {
        }

        /// <summary>
        /// Sets the aspect ratio as a width and a height (e.g. the preview size); only their ratio counts.
        /// </summary>
        public void SetAspectRatio(int width, int height)
        {
            if (width <= 0 || height <= 0)
            {
                return;
            }

            _ratioWidth = width;
            _ratioHeight = height;
            RequestLayout();
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);

            int width = MeasureSpec.GetSize(widthMeasureSpec);
            int height = MeasureSpec.GetSize(heightMeasureSpec);
            if (_ratioWidth == 0 || _ratioHeight == 0)
            {
                SetMeasuredDimension(width, height);
            }
            else if ((long)width * _ratioHeight < (long)height * _ratioWidth)
            {
                // The width is the narrower side for this ratio: keep it and derive the height.
                SetMeasuredDimension(width, (int)((long)width * _ratioHeight / _ratioWidth));
            }
            else
            {
                SetMeasuredDimension((int)((long)height * _ratioWidth / _ratioHeight), height);
            }
        }
    }
}
