using System.ComponentModel;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.XF.Presentation.Behaviors;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.Patient.Presentation.XF.Behaviors
{
    /// <summary>
    /// Behavior to scroll the patients CollectionView when a new list of Patients comes in.
    /// </summary>
    public class SelectPatientScrollBehavior : BehaviorBase<CollectionView>
    {
        /// <inheritdoc/>
        protected override void OnAttachedTo(CollectionView bindable)
        {
            base.OnAttachedTo(bindable);

            // Every property change arrives here and the handler keeps only ItemsSource; the
            // handler is removed on detach so the view stops calling into this behavior.
            bindable.PropertyChanged += OnPropertyChanged;
        }

        /// <inheritdoc/>
        protected override void OnDetachingFrom(CollectionView bindable)
        {
            base.OnDetachingFrom(bindable);

            bindable.PropertyChanged -= OnPropertyChanged;
        }

        /// <summary>
        /// Callback for when a property changes on the CollectionView.
        /// </summary>
        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a replaced ItemsSource triggers the scroll, which brings item 0 into view at
            // the end position with animation; group index -1 means the list is not grouped.
            if (e.PropertyName == ItemsView.ItemsSourceProperty.PropertyName && Device.RuntimePlatform != "UWP")
            {
                // On UWP, this will make the items move up/off screen.
                AssociatedObject.ScrollTo(0, -1, ScrollToPosition.End, true);
            }
        }
    }
}
