/*
 * Binds a Picker or an IPopulateItems element to an IServiceCaller. The element's items come from
 * the caller's DataSource, optionally passed through ItemsSourceConverter, and its enabled state
 * follows the caller's RetrievalStatus. Bindings are set when the behavior attaches with a caller
 * already present, or when ServiceCaller changes while attached, in which case the old bindings
 * are cleared first. If AutoInitiate is true and retrieval has not started, setting the bindings
 * also starts the call. Any other element type makes both setting and clearing throw
 * NotSupportedException.
 */
using ZenreNor.Mobile.Core.Data;
using Xamarin.Forms;
using ZenreNor.Mobile.Core.XF.Presentation.Controls.Interfaces;

namespace ZenreNor.Mobile.Core.XF.Presentation.Behaviors
{
    /// <summary>
    /// Allows cyclevent services to be bound to the datasource.
    /// </summary>
    public class ServiceCallerToItemsSourceBehavior : BehaviorBase<Element>
    {
        /// <summary>
        /// Defaults to true, so binding a caller whose retrieval has not been initiated starts it.
        /// </summary>
        public static readonly BindableProperty AutoInitiateProperty =
            BindableProperty.Create(nameof(AutoInitiate), typeof(bool), typeof(ServiceCallerToItemsSourceBehavior), true);

        /// <summary>
        /// The change callback rebinds only while attached; a value set before attaching is applied
        /// later by OnAttachedTo.
        /// </summary>
        public static readonly BindableProperty ServiceCallerProperty =
               BindableProperty.Create(nameof(ServiceCaller), typeof(IServiceCaller), typeof(ServiceCallerToItemsSourceBehavior), null,
                                       propertyChanged: (b, o, n) => ((ServiceCallerToItemsSourceBehavior)b).OnServiceCallerChanged(o as IServiceCaller, n as IServiceCaller));

        /// <summary>
        /// Used only on the DataSource binding, not on the enabled-state binding; when null,
        /// DataSource is passed through unchanged.
        /// </summary>
        public static readonly BindableProperty ItemsSourceConverterProperty =
               BindableProperty.Create(nameof(ItemsSourceConverter), typeof(IValueConverter), typeof(ServiceCallerToItemsSourceBehavior), null);

        public ServiceCallerToItemsSourceBehavior()
        {
        }

        public bool AutoInitiate
        {
            get => (bool)GetValue(AutoInitiateProperty);
            set => SetValue(AutoInitiateProperty, value);
        }

        public IServiceCaller ServiceCaller
        {
            get => (IServiceCaller)GetValue(ServiceCallerProperty);
            set => SetValue(ServiceCallerProperty, value);
        }

        public IValueConverter ItemsSourceConverter
        {
            get => (IValueConverter)GetValue(ItemsSourceConverterProperty);
            set => SetValue(ItemsSourceConverterProperty, value);
        }

        /// <summary>
        /// Does nothing before attach. A non-null old caller clears whatever bindings the element
        /// holds, and a non-null new caller sets fresh ones, so setting ServiceCaller to null
        /// leaves the element with no bindings.
        /// </summary>
        private void OnServiceCallerChanged(IServiceCaller oldServiceCaller, IServiceCaller newServiceCaller)
        {
            if (null != AssociatedObject)
            {
                if (null != oldServiceCaller)
                {
                    ClearBindings();
                }

                if (null != newServiceCaller)
                {
                    SetBindings(newServiceCaller);
                }
            }
        }

        protected override void OnAttachedTo(Element bindable)
        {
            base.OnAttachedTo(bindable);

            if (ServiceCaller != null)
            {
                SetBindings(ServiceCaller);
            }
        }

        protected override void OnDetachingFrom(Element bindable)
        {
            // When no caller is set, nothing runs here, including base.OnDetachingFrom.
            if (ServiceCaller == null)
            {
                return;
            }

            // Runs before the base call, while AssociatedObject is still the element that
            // ClearBindings switches on.
            ClearBindings();

            base.OnDetachingFrom(bindable);
        }

        private void SetBindings(IServiceCaller caller)
        {
            // ExecuteAsync is not awaited; the bindings below pick up RetrievalStatus and
            // DataSource as the caller updates them.
            if (AutoInitiate && caller.RetrievalStatus == DataRetrievalStatus.DataRetrievalNotInitiated)
            {
                caller.ExecuteAsync();
            }

            // Picker is tested first, so a Picker that also implemented IPopulateItems would be
            // bound through its Picker properties.
            switch (AssociatedObject)
            {
                case Picker picker:
                    // Enabled only once RetrievalStatus reaches a final state (retrieved, faulted
                    // or not available); for example, while not initiated the picker is disabled.
                    picker.SetBinding(VisualElement.IsEnabledProperty, new Binding(nameof(IServiceCaller.RetrievalStatus), converter: DataRetrievalStatusConverter.Instance, source: caller));
                    picker.SetBinding(Picker.ItemsSourceProperty, new Binding(nameof(IServiceCaller<object>.DataSource), converter: ItemsSourceConverter, source: caller));
                    break;
                case IPopulateItems populateItems:
                    // when using a cell, its the parent view that needs to be enabled or disabled.
                    AssociatedObject.SetBinding(AssociatedObject is Cell ? Cell.IsEnabledProperty : VisualElement.IsEnabledProperty, new Binding(nameof(IServiceCaller.RetrievalStatus), converter: DataRetrievalStatusConverter.Instance, source: caller));
                    // The IPopulateItems element decides which of its own properties receives the
                    // items.
                    populateItems.SetItemsSourceBinding(new Binding(nameof(IServiceCaller<object>.DataSource), converter: ItemsSourceConverter, source: caller));
                    break;
                default:
                    throw new System.NotSupportedException();
            }
        }

        /// <summary>
        /// Removes exactly the properties SetBindings bound, using the same type switch, so both
        /// must change together.
        /// </summary>
        private void ClearBindings()
        {
            switch (AssociatedObject)
            {
                case Picker picker:
                    picker.RemoveBinding(VisualElement.IsEnabledProperty);
                    picker.RemoveBinding(Picker.ItemsSourceProperty);
                    break;
                case IPopulateItems populateItems:
                    // when using a cell, its the parent view that needs to be enabled or disabled.
                    AssociatedObject.RemoveBinding(AssociatedObject is Cell ? Cell.IsEnabledProperty : VisualElement.IsEnabledProperty);
                    populateItems.RemoveItemsSourceBinding();
                    break;
                default:
                    throw new System.NotSupportedException();
            }
        }

        /// <summary>
        /// One-way converter from DataRetrievalStatus to the bool used for IsEnabled.
        /// </summary>
        private class DataRetrievalStatusConverter : IValueConverter
        {
            private static DataRetrievalStatusConverter _instance;

            private DataRetrievalStatusConverter()
            {
            }

            /// <summary>
            /// Created on first access and then reused by every binding.
            /// </summary>
            public static DataRetrievalStatusConverter Instance =>
                _instance ?? (_instance = new DataRetrievalStatusConverter());

            public object Convert(object value, System.Type targetType, object parameter,
                                  System.Globalization.CultureInfo culture)
            {
                // A null status keeps the element enabled.
                if (value == null)
                {
                    return true;
                }

                // Unboxing cast: a value that is not a DataRetrievalStatus throws
                // InvalidCastException.
                var status = (DataRetrievalStatus)value;
                switch (status)
                {
                    case DataRetrievalStatus.DataRetrieved:
                    case DataRetrievalStatus.DataRetrievalFaulted:
                    case DataRetrievalStatus.DataNotAvailable:
                        return true;

                    default:
                        return false;
                }
            }

            public object ConvertBack(object value, System.Type targetType, object parameter,
                                      System.Globalization.CultureInfo culture)
            {
                // Bindings using this converter only flow from the caller to the element.
                throw new System.NotSupportedException();
            }
        }
    }
}
