/*
 * Image view that takes the width it is offered and picks a height that keeps the drawable's
 * aspect ratio, ignoring the height spec.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using Android.Widget;
using View = Android.Views.View;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid.Controls
{
  internal class ProportionalImageView : ImageView
  {
    public ProportionalImageView(Context context) : base(context)
    {
    }

    public ProportionalImageView(Context context, IAttributeSet attrs) : base(context, attrs)
    {
    }

    public ProportionalImageView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
    {
    }

    protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
    {
      if (Drawable != null)
      {
        int width = MeasureSpec.GetSize(widthMeasureSpec);
        // Integer math, multiplying before dividing. Example: width 300 with a 200×100 drawable
        // gives 300 × 100 / 200 = 150.
        int height = width * Drawable.IntrinsicHeight / Drawable.IntrinsicWidth;

        SetMeasuredDimension(width, height);
      }
      else
      {
        // Without a drawable, standard ImageView measuring applies.
        base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
      }
    }
  }
}
