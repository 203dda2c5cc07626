/*
 * Renders a provider's data source as templated rows, either as one flat stack or as one stack per
 * group, with a fixed-height spacer before each group. A change to any of the six bindable
 * properties, or any property change raised by the current provider, calls UpdateContent.
 * UpdateContent clears the current content, builds a new layout in a task continuation behind a
 * one-slot semaphore, and posts the result to the main thread. A cancellation token source shared
 * across rebuilds lets a newer request discard an older one. A nested StackLayout subclass rebinds
 * each row's binding context to an indexed entry of an object model, keyed by the row's hash code.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.XF.Presentation.Controls.AttachedProperties;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using Xamarin.Forms;
using BindableLayout = ZenreNor.Mobile.Core.XF.Presentation.Controls.AttachedProperties.BindableLayout;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.Internal
{
    public class TabularValuesContentView : ContentView, IDisposable
    {
        /// <summary>
        /// OneTime mode reads the provider once from a binding source. Later changes inside the
        /// provider arrive through its PropertyChanged event, which OnPropertyChanged subscribes
        /// to.
        /// </summary>
        public static readonly BindableProperty TabularValuesProviderProperty = BindableProperty.Create(nameof(TabularValuesProvider),
            typeof(TabularValuesProvider), typeof(TabularValuesContentView), default(object), BindingMode.OneTime);

        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(nameof(ItemTemplate),
            typeof(DataTemplate), typeof(TabularValuesContentView), default(object));

        public static readonly BindableProperty GroupHeaderTemplateProperty = BindableProperty.Create(nameof(GroupHeaderTemplate),
            typeof(DataTemplate), typeof(TabularValuesContentView), default(object));

        /// <summary>
        /// These three nullable inputs default to null. UpdateContent returns early until each one
        /// has been given a value.
        /// </summary>
        public static readonly BindableProperty IsGroupedProperty = BindableProperty.Create(nameof(IsGrouped), 
            typeof(bool?), typeof(TabularValuesContentView), default(object));

        public static readonly BindableProperty ValuesHeightProperty = BindableProperty.Create(nameof(ValuesHeight),
            typeof(double?), typeof(TabularValuesContentView), default(object));

        public static readonly BindableProperty SpacingProperty = BindableProperty.Create(nameof(Spacing),
            typeof(double?), typeof(TabularValuesContentView), default(object));

        /// <summary>
        /// Its count is one, so only one continuation builds layouts at a time. Later rebuilds
        /// queue on WaitAsync.
        /// </summary>
        private readonly SemaphoreSlim _updateContentSemaphore = new SemaphoreSlim(1);
        /// <summary>
        /// Each UpdateContent replaces this source after cancelling the previous one. A rebuild's
        /// token is therefore cancelled as soon as a newer rebuild starts.
        /// </summary>
        private CancellationTokenSource _updateContentCancellationTokenSource;

        public TabularValuesProvider TabularValuesProvider
        {
            get => (TabularValuesProvider)GetValue(TabularValuesProviderProperty);
            set => SetValue(TabularValuesProviderProperty, value);
        }

        public DataTemplate ItemTemplate
        {
            get => (DataTemplate)GetValue(ItemTemplateProperty);
            set => SetValue(ItemTemplateProperty, value);
        }

        public DataTemplate GroupHeaderTemplate
        {
            get => (DataTemplate)GetValue(GroupHeaderTemplateProperty);
            set => SetValue(GroupHeaderTemplateProperty, value);
        }

        public bool? IsGrouped
        {
            get => (bool?)GetValue(IsGroupedProperty);
            set => SetValue(IsGroupedProperty, value);
        }

        public double? ValuesHeight
        {
            get => (double?)GetValue(ValuesHeightProperty);
            set => SetValue(ValuesHeightProperty, value);
        }

        public double? Spacing
        {
            get => (double?)GetValue(SpacingProperty);
            set => SetValue(SpacingProperty, value);
        }

        /// <summary>
        /// The getter still returns the outgoing provider here. Unsubscribing now, and subscribing
        /// the new provider in OnPropertyChanged, keeps only the current provider able to trigger
        /// rebuilds.
        /// </summary>
        protected override void OnPropertyChanging(string propertyName = null)
        {
            base.OnPropertyChanging(propertyName);

            if (propertyName == TabularValuesProviderProperty.PropertyName)
            {
                var tabularValuesProvider = TabularValuesProvider;
                if (tabularValuesProvider != null)
                {
                    tabularValuesProvider.PropertyChanged -= OnTabularValuesProviderPropertyChanged;
                }
            }
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            if (propertyName == TabularValuesProviderProperty.PropertyName)
            {
                var tabularValuesProvider = TabularValuesProvider;
                if (tabularValuesProvider != null)
                {
                    tabularValuesProvider.PropertyChanged += OnTabularValuesProviderPropertyChanged;
                }
            }

            // A provider change reaches this point too, so it both subscribes and rebuilds.
            if (propertyName == ItemTemplateProperty.PropertyName || propertyName == GroupHeaderTemplateProperty.PropertyName ||
                propertyName == IsGroupedProperty.PropertyName || propertyName == ValuesHeightProperty.PropertyName ||
                propertyName == SpacingProperty.PropertyName || propertyName == TabularValuesProviderProperty.PropertyName)
            {
                UpdateContent();
            }
        }

        /// <summary>
        /// Any property change on the provider, whatever its name, causes a full rebuild.
        /// </summary>
        private void OnTabularValuesProviderPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateContent();
        }

        private void UpdateContent()
        {
            // If any input is missing, the existing content is left untouched. For example,
            // IsGrouped = true with a null GroupHeaderTemplate returns here.
            if (!IsGrouped.HasValue || !ValuesHeight.HasValue || !Spacing.HasValue || TabularValuesProvider == null || ItemTemplate == null || (IsGrouped.Value && GroupHeaderTemplate == null))
            {
                return;
            }

            // The old content is disposed and cleared at once, so the view stays empty until the
            // new layout is posted.
            DisposeView(Content);
            Content = null;
            // Cancelling stops an older rebuild that is still waiting on the semaphore. A rebuild
            // already past the wait still runs, but discards its content instead of posting it.
            _updateContentCancellationTokenSource?.Cancel();
            _updateContentCancellationTokenSource = new CancellationTokenSource();

            var cancellationToken = _updateContentCancellationTokenSource.Token;
            // The data source is copied into a list on the calling thread, so the continuation
            // works on a fixed snapshot.
            var itemsSource = TabularValuesProvider.DataSource.Cast<object>().ToList();

            _updateContentSemaphore.WaitAsync(cancellationToken).ContinueWith(tsk =>
            {
                // A cancelled wait never acquired the semaphore. Returning before the try block
                // skips the Release in finally, which would otherwise raise the count above one.
                if (tsk.IsCanceled)
                {
                    return;
                }

                try
                {
                    // In grouped mode, each element of the snapshot is handed to its own
                    // ValuesStackLayout as that layout's items source.
                    if (IsGrouped.Value)
                    {
                        var valuesStackLayout = new StackLayout { Spacing = Spacing.Value };

                        foreach (var itemSource in itemsSource)
                        {
                            // Each group adds two children: a spacer, then the group's rows. For
                            // example, two groups with ValuesHeight 40 give four children: spacer,
                            // rows, spacer, rows.
                            var itemValuesStackLayout = new ValuesStackLayout { Spacing = Spacing.Value };
                            itemValuesStackLayout.SetValue(BindableLayout.ChildrenHeightProperty, ValuesHeight.Value);
                            itemValuesStackLayout.SetValue(BindableLayout.ItemTemplateProperty, ItemTemplate);
                            itemValuesStackLayout.SetValue(BindableLayout.ItemsSourceProperty, itemSource);

                            valuesStackLayout.Children.Add(new ContentView
                            {
                                HeightRequest = ValuesHeight.Value
                            });
                            valuesStackLayout.Children.Add(itemValuesStackLayout);
                        }

                        // Content must be set on the main thread. The token is checked again
                        // because a newer UpdateContent may have run after this layout was built.
                        // A discarded plain StackLayout has its disposable ValuesStackLayout
                        // children disposed by DisposeView.
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            if (cancellationToken.IsCancellationRequested)
                            {
                                DisposeView(valuesStackLayout);
                                return;
                            }
                            Content = valuesStackLayout;
                        });
                    }
                    else
                    {
                        // In flat mode, a single ValuesStackLayout displays the whole snapshot.
                        var valuesStackLayout = new ValuesStackLayout { Spacing = Spacing.Value };
                        valuesStackLayout.SetValue(BindableLayout.ChildrenHeightProperty, ValuesHeight.Value);
                        valuesStackLayout.SetValue(BindableLayout.ItemTemplateProperty, ItemTemplate);
                        valuesStackLayout.SetValue(BindableLayout.ItemsSourceProperty, itemsSource);

                        Device.BeginInvokeOnMainThread(() =>
                        {
                            if (cancellationToken.IsCancellationRequested)
                            {
                                DisposeView(valuesStackLayout);
                                return;
                            }
                            Content = valuesStackLayout;
                        });
                    }
                }
                catch (Exception)
                {
                }
                finally
                {
                    // Release runs after success and after an exception alike, so the next queued
                    // rebuild can proceed.
                    _updateContentSemaphore.Release();
                }
            });
        }

        /// <summary>
        /// If the view is null, nothing happens. A disposable view is disposed directly. A plain
        /// StackLayout instead has its disposable children disposed, one level deep. The second
        /// check stops a ValuesStackLayout, which is both a StackLayout and disposable, from also
        /// having its children walked.
        /// </summary>
        private static void DisposeView(View view)
        {
            (view as IDisposable)?.Dispose();
            if (view is StackLayout stackLayout && !(view is IDisposable))
            {
                foreach (var child in stackLayout.Children.OfType<IDisposable>())
                {
                    child.Dispose();
                }
            }
        }

        /// <summary>
        /// Setting the provider to null runs OnPropertyChanging, which unsubscribes it. It then
        /// runs OnPropertyChanged, whose UpdateContent returns at the guard because the provider is
        /// null.
        /// </summary>
        public void Dispose()
        {
            _updateContentCancellationTokenSource?.Cancel();
            DisposeView(Content);
            Content = null;
            TabularValuesProvider = null;
        }

        /// <summary>
        /// Applies the BindableLayout attached properties to its children. It also keeps each
        /// child's binding context in step with the layout's own context through the attached
        /// properties below.
        /// </summary>
        private class ValuesStackLayout : StackLayout, IDisposable
        {
            private static readonly BindableProperty ChildIsGroupTitleProperty = BindableProperty.CreateAttached("ChildIsGroupTitle",
                typeof(bool), typeof(BindableObject), false);

            private static readonly BindableProperty ChildHashCodeProperty = BindableProperty.CreateAttached("ChildHashCode", 
                typeof(object), typeof(BindableObject), default(object));

            /// <summary>
            /// A binding set in OnChildAdded makes this property mirror the layout's BindingContext
            /// on each child. Its change callback does the rebinding.
            /// </summary>
            private static readonly BindableProperty ChildBindingContextProperty = BindableProperty.CreateAttached("ChildBindingContext", 
                typeof(object), typeof(BindableObject), default(object), propertyChanged: OnChildBindingContextChanged);

            /// <summary>
            /// Group title children receive an empty string. Row children under an ObjectModel are
            /// bound to the indexer path built from their stored hash code, so a hash code of 17
            /// gives the path "[17]". Any previous value and binding are removed first so they do
            /// not linger.
            /// </summary>
            private static void OnChildBindingContextChanged(BindableObject bindable, object oldValue, object newValue)
            {
                var view = (View)bindable;

                if ((bool)view.GetValue(ChildIsGroupTitleProperty))
                {
                    view.SetValue(BindingContextProperty, string.Empty);
                }
                else if (newValue is ObjectModel)
                {
                    view.ClearValue(BindingContextProperty);
                    view.RemoveBinding(BindingContextProperty);
                    view.SetBinding(BindingContextProperty, new Binding($"[{view.GetValue(ChildHashCodeProperty)}]", source: newValue));
                }
            }

            /// <summary>
            /// The child is classified by the binding context it has when added. In a grouped
            /// layout, an enumerable context marks a title. Otherwise, an ITabularRowProvider
            /// context supplies the hash code used for the indexer path.
            /// </summary>
            protected override void OnChildAdded(Element child)
            {
                base.OnChildAdded(child);

                if ((bool)GetValue(BindableLayout.IsGroupedProperty) && child.BindingContext is IEnumerable)
                {
                    child.SetValue(ChildIsGroupTitleProperty, true);
                }
                else if (child.BindingContext is ITabularRowProvider tabularRowProvider)
                {
                    child.SetValue(ChildHashCodeProperty, tabularRowProvider.HashCode);
                }

                // This binding is set last so the title flag and hash code are already in place
                // when the layout's context first reaches the callback.
                child.SetBinding(ChildBindingContextProperty, new Binding(BindingContextProperty.PropertyName, source: this));
            }

            /// <summary>
            /// The child's bindings are cleared before base removal, so a removed child stops
            /// following this layout's context.
            /// </summary>
            protected override void OnChildRemoved(Element child, int oldLogicalIndex)
            {
                child.ClearValue(BindingContextProperty);
                child.ClearValue(ChildHashCodeProperty);
                child.ClearValue(ChildBindingContextProperty);
                child.RemoveBinding(ChildBindingContextProperty);

                base.OnChildRemoved(child, oldLogicalIndex);
            }

            public void Dispose()
            {
                // Disposes the layout controller that BindableLayout keeps for this layout.
                BindableLayout.GetLayoutController(this).Dispose();
            }
        }
    }
}
