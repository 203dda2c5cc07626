/*
 * Restyles a Xamarin.Forms TableView on Android. Once the native ListView exists, the renderer
 * clears its row highlight and choice mode, and appends a footer spacer whose height comes from
 * the app resource "ListBottomSafeHeight". It also supplies a nested model renderer. That renderer
 * tints the list dividers when it is built. For each row, after the base class builds the view, it
 * restyles rows whose cell is exactly a TextCell using the header resource colors and paints all
 * other rows white.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Android.Views;

using Android.Widget;

using Java.Lang;

using Xamarin.Forms.Platform.Android;
using Android.Graphics;
using Color = Android.Graphics.Color;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid.Renderers {
    internal class TableViewRenderer : Xamarin.Forms.Platform.Android.TableViewRenderer
    {
        public TableViewRenderer(Context context) : base(context) { }

        protected override void OnElementChanged(Xamarin.Forms.Platform.Android.ElementChangedEventArgs<Xamarin.Forms.TableView> e)
        {
            base.OnElementChanged(e);

            // Control is the native ListView; without it there is nothing to style, so only the
            // base work runs.
            if (Control == null)
            {
                return;
            }

            // Styling runs only when an element is attached; a detach (null NewElement) changes
            // nothing.
            if (e.NewElement != null)
            {
                // A transparent selector and no choice mode keep rows from showing a highlight
                // when pressed or staying checked.
                Control.Selector = new ColorDrawable(Android.Graphics.Color.Transparent);
                Control.ChoiceMode = ChoiceMode.None;

                // Add a footer view to the table view so the last cell is not cut off
                Control.AddFooterView(new View(Context)
                {
                    Background = new ColorDrawable(e.NewElement.BackgroundColor.ToAndroid()),
                    LayoutParameters = new AbsListView.LayoutParams(AbsListView.LayoutParams.MatchParent, (int)Context.ToPixels((double)Xamarin.Forms.Application.Current.Resources["ListBottomSafeHeight"]))
                });


                // Stops ListView from drawing a divider between the last row and the footer
                // spacer.
                Control.SetFooterDividersEnabled(false);
            }
        }

        protected override Xamarin.Forms.Platform.Android.TableViewModelRenderer GetModelRenderer(ListView listView, Xamarin.Forms.TableView view)
        {
            // The display density is passed so the model renderer can turn dp values into the
            // pixel values Android views take.
            return new TableViewModelRenderer(Context, listView, view, Resources.DisplayMetrics.Density);
        }

        public class TableViewModelRenderer : Xamarin.Forms.Platform.Android.TableViewModelRenderer
        {
            /// <summary>
            /// Pixels per dp, used to scale header padding and text size.
            /// </summary>
            private readonly float _density;

            public TableViewModelRenderer(Context context, ListView listView, Xamarin.Forms.TableView view, float density) : base(context, listView, view)
            {
                _density = density;

                // The divider tint is applied only when the key exists; Multiply blends the
                // resource color into the existing divider drawable.
                if (Xamarin.Forms.Application.Current.Resources.ContainsKey("BaseBorderForegroundBrush"))
                {
                    listView.Divider.SetColorFilter(((Xamarin.Forms.Color)Xamarin.Forms.Application.Current.Resources["BaseBorderForegroundBrush"]).ToAndroid(), PorterDuff.Mode.Multiply);

                    // DividerHeight is in raw pixels, so the line stays one pixel thick at any
                    // density.
                    listView.DividerHeight = 1;
                }
            }

            public override Android.Views.View GetView(int position, Android.Views.View convertView, ViewGroup parent)
            {
                View callResult = base.GetView(position, convertView, parent);

                var cell = GetCellForPosition(position);

                // The exact type comparison means subclasses of TextCell take the white-background
                // branch.
                if (cell.GetType() == typeof(Xamarin.Forms.TextCell))
                {
                    try
                    {
                        // For density 2.0 this gives 32 px side padding, 48 px top, 10 px bottom,
                        // and a 26 px text size below.
                        var paddingStartEnd = 16f * _density;
                        var paddingBottom = 5f * _density;
                        var paddingTop = 24f * _density;
                        // Walks the nested layout: first child of the root, then its second child,
                        // then that child's first child. Any missing or mismatched view yields
                        // null through the ?. chain, and the steps that use it are skipped.
                        TextView headerText = (((callResult as LinearLayout)?.GetChildAt(0) as LinearLayout)?
                            .GetChildAt(1) as LinearLayout)?.GetChildAt(0) as TextView;
                        // The root's second child is the view made transparent below.
                        var linebreak = (callResult as LinearLayout)?.GetChildAt(1);

                        //callResult
                        if (callResult != null)
                            callResult.SetBackgroundColor(((Xamarin.Forms.Color)Xamarin.Forms.Application.Current.Resources["TableViewHeaderBackgroundBrush"]).ToAndroid());

                        //headerText
                        if (headerText != null)
                            headerText.SetTextColor(((Xamarin.Forms.Color)Xamarin.Forms.Application.Current.Resources["TableViewHeaderForegroundBrush"]).ToAndroid());

                        if (headerText != null)
                            headerText.SetTextSize(Android.Util.ComplexUnitType.Px, 13f * _density);

                        if (headerText != null)
                            headerText.SetPadding((int)paddingStartEnd, (int)paddingTop, (int)paddingStartEnd, (int)paddingBottom);

                        if (linebreak != null)
                            linebreak.SetBackgroundColor(Android.Graphics.Color.Transparent);
                    }
                    catch (System.Exception)
                    {
                        // ignore
                    }
                }
                else
                {
                    // Rows that are not exact TextCells get a plain white background in place of
                    // whatever the base view set.
                    callResult.SetBackground(new ColorDrawable(Android.Graphics.Color.White));
                }

                return callResult;
            }
        }
    }
}
