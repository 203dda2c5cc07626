/*
 * Forwards a long click on any list item to the renderer's FireLongPress.
 */
using Android.Views;
using Android.Widget;
using Java.Lang;
using ZenreNor.Mobile.Core.XF.Platform.Droid.Renderers;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid.Controls
{
  internal class LongPressEventListener : Object, AdapterView.IOnItemLongClickListener
  {
    private readonly LongPressListViewRenderer _renderer;

    public LongPressEventListener(LongPressListViewRenderer renderer)
    {
      _renderer = renderer;
    }
    /// <summary>
    /// Position and id are ignored. Returning true marks the long click as consumed.
    /// </summary>
    public bool OnItemLongClick(AdapterView parent, View view, int position, long id)
    {
      _renderer.FireLongPress();
      return true;
    }
  }
}
