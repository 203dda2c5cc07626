/*
 * Scrolls a CollectionView to the group for the selected problem registration whenever its items
 * source is replaced with a list of NursingReportItemsGroupWrapper. The handler is subscribed to
 * PropertyChanged on attach and removed on detach, and the behavior does nothing on UWP. On iOS it
 * scrolls to the group object on the main thread without animation; on other platforms it scrolls
 * to the group's index with animation.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Xamarin.Forms;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.XF.Presentation.Behaviors;
using ZenreNor.Mobile.Modules.Nursing.Models.Reports;
using ZenreNor.Mobile.Modules.Nursing.ViewModels;
using ZenreNor.PlatformServices.Shared;

namespace ZenreNor.Mobile.Modules.Nursing.Presentation.XF.Behaviors
{
    public class ScrollToProblemRegistrationBehavior : BehaviorBase<CollectionView>
    {
        protected override void OnAttachedTo(CollectionView bindable)
        {
            base.OnAttachedTo(bindable);

            bindable.PropertyChanged += CollectionView_PropertyChanged;
        }

        private void CollectionView_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a replacement of ItemsSource triggers a scroll; any other source type than this
            // exact List is ignored below.
            if (e.PropertyName == ItemsView.ItemsSourceProperty.PropertyName && Device.RuntimePlatform != Device.UWP)
            {
                if (AssociatedObject.ItemsSource is List<NursingReportItemsGroupWrapper> reportItemsGroups)
                {
                    var (index, reportItemGroup) = GetNursingReportItemsGroup(reportItemsGroups);

                    // IndexOf gives -1 when no group matched, because FirstOrDefault then returned
                    // null, so nothing scrolls.
                    if (index >= 0)
                    {
                        if (Device.RuntimePlatform == Device.iOS)
                        {
                            // On iOS the scroll is queued onto the main thread instead of running
                            // inline in the change handler.
                            Device.BeginInvokeOnMainThread(() =>
                            {
                                AssociatedObject.ScrollTo(reportItemGroup, position: ScrollToPosition.Start, animate: false);
                            });
                        }
                        else
                        {
                            AssociatedObject.ScrollTo(index, position: ScrollToPosition.Start, animate: true);
                        }
                    }
                }
            }
        }

        private (int Index, NursingReportItemsGroupWrapper NursingReportItemsGroupWrapper) GetNursingReportItemsGroup(List<NursingReportItemsGroupWrapper> reportItems)
        {
            // The binding context must be an EditNursingReportShiftViewModel, or this direct cast
            // throws.
            EditNursingReportShiftViewModel nursingReportShiftViewModel = (EditNursingReportShiftViewModel)AssociatedObject.BindingContext;

            var problemRegistration = nursingReportShiftViewModel
                .SelectedBaseReportHolder
                .ProblemRegistration;

            // With duplicate matches, the first group in list order is scrolled to.
            NursingReportItemsGroupWrapper nursingReportItemsGroupWrapper =
                reportItems.FirstOrDefault(item => item.ProblemRegistration == problemRegistration);

            return (reportItems.IndexOf(nursingReportItemsGroupWrapper), nursingReportItemsGroupWrapper);
        }

        protected override void OnDetachingFrom(CollectionView bindable)
        {
            base.OnDetachingFrom(bindable);

            bindable.PropertyChanged -= CollectionView_PropertyChanged;
        }
    }
}
