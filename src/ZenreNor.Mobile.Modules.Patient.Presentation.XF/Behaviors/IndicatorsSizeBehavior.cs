using System.Linq;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace ZenreNor.Mobile.Modules.Patient.Presentation.XF.Behaviors
{
    /// <summary>
    /// Behavior to scale the indicators of a PatientView
    /// </summary>
    public class IndicatorsSizeBehavior : Behavior<FlexItemsView>
    {
        /// <inheritdoc/>
        protected override void OnAttachedTo(FlexItemsView bindable)
        {
            base.OnAttachedTo(bindable);

            // Width starts at zero and is set once the indicator count is known; the height is
            // fixed per platform and every indicator size is derived from it.
            bindable.WidthRequest = 0;
            bindable.HeightRequest = Device.RuntimePlatform == "Android" ? 48 : 40;
            bindable.ChildrenUpdated += OnChildrenUpdated;
        }

        /// <inheritdoc/>
        protected override void OnDetachingFrom(FlexItemsView bindable)
        {
            base.OnDetachingFrom(bindable);

            bindable.ChildrenUpdated -= OnChildrenUpdated;
        }

        /// <summary>
        /// Callback for when the children of the <see cref="FlexItemsView"/> have been updated.
        /// </summary>
        /// <param name="sender">The <see cref="FlexItemsView"/>.</param>
        /// <param name="e">The <see cref="System.EventArgs"/>.</param>
        private void OnChildrenUpdated(object sender, System.EventArgs e)
        {
            FlexItemsView indicatorsView = (FlexItemsView)sender;
            // An IList source is counted directly, any other source by enumerating it, and a null
            // source counts as zero.
            int newestPatientsCount = (indicatorsView.ItemsSource as System.Collections.IList)?.Count ?? indicatorsView.ItemsSource?.Cast<object>().ToArray().Count() ?? 0;

            // With no items or no generated children there is nothing to size, so the previous
            // layout is left as it is.
            if (newestPatientsCount == 0 || !indicatorsView.Children.Any())
            {
                return;
            }

            // Up to three indicators, or any number on UWP, sit in one row at 70% of the height:
            // on Android 48 * 0.7 = 33.6 each, so three take 100.8 in width.
            if (newestPatientsCount <= 3 || Device.RuntimePlatform == "UWP")
            {
                // Scale a single row
                double indicatorsSize = indicatorsView.HeightRequest * 0.7;

                indicatorsView.Direction = FlexDirection.Row;
                indicatorsView.AlignContent = FlexAlignContent.Center;
                indicatorsView.JustifyContent = FlexJustify.End;
                indicatorsView.WidthRequest = indicatorsSize * newestPatientsCount;
                indicatorsView.Children.ForEach(indicator =>
                {
                    try
                    {
                        indicator.WidthRequest = indicator.HeightRequest = indicatorsSize;
                    }
                    catch (System.NullReferenceException)
                    {
                        // Sometimes, after the view is detached from the view hierarchy, this callback is still called, so no need to scale any indicators in that case.
                    }
                });
            }
            else
            {
                // Scale 2 rows
                double indicatorsSize = (indicatorsView.HeightRequest / 2) - _sizeOffset;

                indicatorsView.Direction = FlexDirection.Column;
                indicatorsView.AlignContent = FlexAlignContent.End;
                indicatorsView.JustifyContent = FlexJustify.End;
                // Two indicators are stacked per column: on Android, five patients give 48 / 2 - 1
                // = 23 per indicator and ceil(5 / 2) = 3 columns, so 69 in width.
                indicatorsView.WidthRequest = indicatorsSize * System.Math.Ceiling(newestPatientsCount / 2.0);
                indicatorsView.Children.ForEach(indicator =>
                {
                    try
                    {
                        indicator.WidthRequest = indicator.HeightRequest = indicatorsSize;
                    }
                    catch (System.NullReferenceException)
                    {
                        // Sometimes, after the view is detached from the view hierarchy, this callback is still called, so no need to scale any indicators in that case.
                    }
                });
            }
        }

        /// <summary>
        /// Offset used to form two rows of indicators next to each other, in case of not having enough space to have them stacked.
        /// Each platform has a small different spacing between the indicators in the <see cref="FlexItemsView"/>.
        /// </summary>
        int _sizeOffset = Device.RuntimePlatform == "iOS" ? 2 : 1;
    }
}
