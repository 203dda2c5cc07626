/*
 * Hosts a target view set through SetView and draws it shifted by a pan offset and scaled by a
 * pinch factor. Every touch goes to a ScaleGestureDetector, whose ScaleListener updates the zoom,
 * and to a drag tracker that follows one active pointer. A move clamps the offsets so the scaled
 * target never slides past its edges. SetView must be called before measuring, layout, drawing or
 * any move event, because those use the target directly.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Math = System.Math;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid.Controls
{
  internal class GestureRecognizerView : View
  {
    // Constants
    private static readonly int InvalidPointerId = -1;

    // Listeners
    private readonly ScaleGestureDetector _scaleDetector;

    /// <summary>
    /// The target is never added as a child; this view measures, lays out and draws it itself.
    /// </summary>
    private View _target;
    // Keep track of the active pointer id
    private int _activePointerId = InvalidPointerId;
    /// <summary>
    /// Position of the active pointer at the previous event, used to compute each drag delta.
    /// </summary>
    private float _lastTouchX;
    private float _lastTouchY;
    /// <summary>
    /// Pan offsets in pixels. After a move they lie between the negative overflow of the scaled
    /// target and 0.
    /// </summary>
    private float _posX;
    private float _posY;

    /// <summary>
    /// Kept between 1 and 2 by ScaleListener.
    /// </summary>
    private float _scaleFactor = 1.0f;
    /// <summary>
    /// This view's own size from the measure specs, used as the viewport for clamping.
    /// </summary>
    private float _width;
    private float _height;

    public GestureRecognizerView(Context context) : base(context)
    {
      _scaleDetector = new ScaleGestureDetector(context, new ScaleListener(this));
    }

    public GestureRecognizerView(Context context, IAttributeSet attrs) : base(context, attrs)
    {
      _scaleDetector = new ScaleGestureDetector(context, new ScaleListener(this));
    }

    public GestureRecognizerView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs,
      defStyleAttr)
    {
      _scaleDetector = new ScaleGestureDetector(context, new ScaleListener(this));
    }

    public override bool OnTouchEvent(MotionEvent e)
    {
      // Let the ScaleGestureDetector inspect all events.
      _scaleDetector.OnTouchEvent(e);

      // Masking removes the pointer index bits, so multi-touch events compare equal to the plain
      // action values.
      MotionEventActions action = e.Action & MotionEventActions.Mask;

      int pointerIndex;
      float x;
      float y;

      switch (action)
      {
        case MotionEventActions.Down:
        {
          _lastTouchX = e.GetX();
          _lastTouchY = e.GetY();
          _activePointerId = e.GetPointerId(0);
          break;
        }
        case MotionEventActions.Move:
        {
          // The active pointer is looked up by id because pointer indexes shift as fingers are
          // added or lifted.
          pointerIndex = e.FindPointerIndex(_activePointerId);
          x = e.GetX(pointerIndex);
          y = e.GetY(pointerIndex);

          // Only move if the ScaleGestureDetector isn't processing a gesture.
          if (!_scaleDetector.IsInProgress)
          {
            float dx = x - _lastTouchX;
            float dy = y - _lastTouchY;

            _posX += dx;
            _posY += dy;

            Invalidate();
          }

          // A target narrower than the viewport counts as viewport-wide. Example: width 400,
          // target 400, scale 1.5 gives maxX = -(600 - 400) = -200, so _posX stays within -200 to
          // 0.
          float targetWidth = _target.MeasuredWidth < _width ? _width : _target.MeasuredWidth;
          float maxX = _target != null ? -(targetWidth * _scaleFactor - _width) : 0;
          if (_posX > 0.0f)
          {
            _posX = 0.0f;
          }
          else if (_posX < maxX)
          {
            _posX = maxX;
          }

          float targetHeight = _target.MeasuredHeight < _height ? _height : _target.MeasuredHeight;
          float maxY = _target != null ? -(targetHeight * _scaleFactor - _height) : 0;

          if (_posY > 0.0f)
          {
            _posY = 0.0f;
          }
          else if (_posY < maxY)
          {
            _posY = maxY;
          }

          // Updated even while pinching, so dragging resumes from the current finger position
          // without a jump.
          _lastTouchX = x;
          _lastTouchY = y;

          break;
        }
        case MotionEventActions.Up:
        case MotionEventActions.Cancel:
        {
          // No pointer is tracked until the next Down.
          _activePointerId = InvalidPointerId;
          break;
        }
        case MotionEventActions.PointerUp:
        {
          int pointerUpIndex = ((int)e.Action & 65280) >> 8; // ((action & ACTION_POINTER_INDEX_MASK) >>
          // ACTION_POINTER_INDEX_SHIFT)
          int newPointerIndex = e.GetPointerId(pointerUpIndex);
          // If the lifted finger was the active one, tracking moves to a remaining pointer (index
          // 1 if index 0 lifted, otherwise index 0). The last position is reset so the pan does
          // not jump.
          if (newPointerIndex == _activePointerId)
          {
            int newIndex = pointerUpIndex == 0 ? 1 : 0;
            _lastTouchX = e.GetX(newIndex);
            _lastTouchY = e.GetY(newIndex);
            _activePointerId = e.GetPointerId(newIndex);
          }

          break;
        }
      }

      // Returning true for every event keeps the following move and up events coming to this view.
      return true;
    }

    protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
    {
      base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
      _width = MeasureSpec.GetSize(widthMeasureSpec);
      _height = MeasureSpec.GetSize(heightMeasureSpec);

      // The target gets exactly this view's width but an unspecified height, so it can grow taller
      // than the viewport and be panned vertically.
      _target.Measure(
        MeasureSpec.MakeMeasureSpec((int)MeasureSpec.GetSize(widthMeasureSpec), MeasureSpecMode.Exactly),
        MeasureSpec.MakeMeasureSpec((int)MeasureSpec.GetSize(heightMeasureSpec), MeasureSpecMode.Unspecified)
      );
    }

    protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
    {
      base.OnLayout(changed, left, top, right, bottom);

      // The target sits at the origin with this view's bounds; pan and zoom come only from the
      // canvas transform in OnDraw.
      _target.Layout(0, 0, right - left, bottom - top);
    }

    protected override void OnDraw(Canvas canvas)
    {
      base.OnDraw(canvas);

      // Save and Restore keep the translate and scale from affecting any later drawing on the
      // canvas.
      canvas.Save();
      // Translating before scaling keeps the offset in unscaled screen pixels, matching the clamp
      // computed in OnTouchEvent.
      canvas.Translate(_posX, _posY);
      canvas.Scale(_scaleFactor, _scaleFactor);
      _target.Draw(canvas);
      canvas.Restore();
    }

    public void SetView(View target)
    {
      _target = target;
    }

    private class ScaleListener : ScaleGestureDetector.SimpleOnScaleGestureListener
    {
      private readonly GestureRecognizerView _gestureRecognizerView;

      public ScaleListener(GestureRecognizerView gestureRecognizerView)
      {
        _gestureRecognizerView = gestureRecognizerView;
      }

      public override bool OnScale(ScaleGestureDetector detector)
      {
        // The detector's factor is the change since the last scale event, so multiplying
        // accumulates it. For example, 1.5 × 1.5 = 2.25, which is clamped to 2.
        _gestureRecognizerView._scaleFactor *= detector.ScaleFactor;
        _gestureRecognizerView._scaleFactor = Math.Max(1f, Math.Min(_gestureRecognizerView._scaleFactor, 2.0f));
        _gestureRecognizerView.Invalidate();
        return true;
      }
    }
  }
}
