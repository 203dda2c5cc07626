/*
 * Gives a Forms element an Android long-press context menu, built from the shared TouchEffect
 * found among its Effects. OnAttached resolves that shared effect and hooks the long click. Each
 * long press builds a fresh PopupMenu whose items take their text, red styling, enabled state and
 * an icon loaded asynchronously from ItemActionsSource, and choosing one executes its command.
 * Scrolling of a parent ScrollView or CollectionView cancels a pending long press, so a drag does
 * not open the menu.
 */
using System;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Core.XF.Presentation.Controls.ControlEffects;
using ZenreNor.Mobile.Core.XF.Presentation.Converters;
using Device = Xamarin.Forms.Device;
using View = Android.Views.View;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid.Effects
{
    public class TouchEffect : PlatformEffect
    {
        private ZenreNor.Mobile.Core.XF.Presentation.Controls.ControlEffects.TouchEffect _effect;
        private PopupMenu _contextMenu;
        /// <summary>
        /// The native view to hook: the control when the renderer has one, otherwise its container.
        /// </summary>
        private View View => (this.Control != null) ? this.Control : this.Container;

        protected override void OnAttached()
        {
            if (View == null)
                return;

            // The first matching shared effect is taken and given the element. The element's
            // BindingContext later serves as the default command parameter.
            _effect = (Element as VisualElement)?.Effects?.OfType<ZenreNor.Mobile.Core.XF.Presentation.Controls.ControlEffects.TouchEffect>().FirstOrDefault();
            _effect.Element = (VisualElement)Element;

            // Long-click events fire only on a long-clickable view.
            View.LongClickable = true;
            View.LongClick += OnLongPressed;

            if (Element.Parent is Xamarin.Forms.ScrollView scrollView)
            {
                scrollView.Scrolled += ScrollView_Scrolled;
            }

            if (Element.Parent is CollectionView collectionView)
            {
                collectionView.Scrolled += CollectionView_Scrolled;
            }
        }

        private void CollectionView_Scrolled(object sender, ItemsViewScrolledEventArgs e)
        {
            View.CancelLongPress();
        }

        private void ScrollView_Scrolled(object sender, ScrolledEventArgs e)
        {
            View.CancelLongPress();
        }

        private void OnLongPressed(object sender, View.LongClickEventArgs e)
        {
            if (Element is TouchGrid touchGrid)
            {
                // A TouchGrid is put back to its "Normal" state before the menu opens.
                touchGrid.StateName = "Normal";
            }

            CreateContextMenu();
            FillMenuItems();

            _contextMenu.Show();
        }

        protected override void OnDetached()
        {
            View.LongClick -= OnLongPressed;

            if (Element.Parent is Xamarin.Forms.ScrollView scrollView)
            {
                scrollView.Scrolled -= ScrollView_Scrolled;
            }

            if (Element.Parent is CollectionView collectionView)
            {
                collectionView.Scrolled -= CollectionView_Scrolled;
            }
        }

        private void CreateContextMenu()
        {
            _contextMenu = new PopupMenu(View.Context, View);
            _contextMenu.MenuItemClick += OnContextMenuItemClick;

            // Reaches the menu's declared mPopup field by reflection and calls
            // setForceShowIcon(true) on it when that method exists, so item icons are displayed.
            // The null-conditional calls skip this when the field value or the method is missing.
            var fieldInfoField = _contextMenu.Class.GetDeclaredField("mPopup");
            fieldInfoField.Accessible = true;
            var fieldInfo = fieldInfoField.Get(_contextMenu);
            fieldInfo?.Class.GetDeclaredMethod("setForceShowIcon", Java.Lang.Boolean.Type)
                ?.Invoke(fieldInfo, true);
        }

        private void FillMenuItems()
        {
            foreach (var item in _effect.ItemActionsSource)
            {
                AddMenuItem(item);
            }
        }

        private void AddMenuItem(ItemAction item)
        {
            if (_contextMenu == null) return;

            var spannableString = new SpannableString(item.Text);

            if (item.IsDestructive)
            {
                spannableString.SetSpan(new ForegroundColorSpan(Android.Graphics.Color.Red), 0, spannableString.Length(),
                    0);
            }

            var contextAction = _contextMenu.Menu.Add(spannableString);
            // The enabled state is fixed when the menu is built. A null item Parameter falls back
            // to the element's BindingContext, the same as at execution.
            contextAction.SetEnabled(item.CanExecute(item.Parameter ?? _effect.Element.BindingContext));

            if (item.Icon != null)
            {
                var imageSource =
                    new ImageValueToImageSourceConverter().Convert(item.Icon, item.GetType(), null, System.Globalization.CultureInfo.CurrentCulture) as
                        ImageSource;

                // The bitmap loads in a task continuation, is scaled to 64 by 64 pixels and
                // wrapped. It is then tinted red for destructive items and set on the main thread,
                // so an icon may appear after the menu is already shown.
                AndroidTools.GetBitmapAsync(imageSource, View.Context)
                    .ContinueWith(tsk =>
                    {
                        var bmp = Bitmap.CreateScaledBitmap(tsk.Result, 64, 64, true);
                        var drawable = new AndroidX.AppCompat.Graphics.Drawable.DrawableWrapper(
                            new Android.Graphics.Drawables.BitmapDrawable(bmp));
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            if (item.IsDestructive)
                            {
                                drawable.SetTint((int)Android.Graphics.Color.Red);
                            }

                            contextAction.SetIcon(drawable);
                        });
                    });
            }
        }

        private void OnContextMenuItemClick(object sender, PopupMenu.MenuItemClickEventArgs e)
        {
            // The clicked item is matched by its title text, so when two items have equal text the
            // first one runs.
            var item = _effect.ItemActionsSource.FirstOrDefault(x => x.Text == e.Item.TitleFormatted?.ToString());
            //structural error: will only be null when OnContextMenuItemClick gets called while ItemActionsSource isn't filled
            if (item != null)
                item.Execute(item.Parameter ?? _effect.Element.BindingContext);

            DestroyContextMenuView();
        }

        /// <summary>
        /// Only the click handler is detached; the menu reference stays until the next long press
        /// replaces it.
        /// </summary>
        private void DestroyContextMenuView()
        {
            if (_contextMenu == null)
                return;

            _contextMenu.MenuItemClick -= OnContextMenuItemClick;
        }
    }
}
