/*
 * A list row control that swaps its content between a normal view and a detail view, and fades an
 * overlay in or out when SelectedItem changes. Each data template is turned into a view once, when
 * the template is set, and the view is kept in a private field, so selection can switch Content
 * between them without building them again. SelectCommand marks this row as the selecting one and
 * pushes its BindingContext into the two-way SelectedItem, while UnselectCommand clears it. Every
 * change of SelectedItem runs one handler, which drives the unselect button, the content swap and
 * the overlay animations.
 */
using System;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls
{
    [ContentProperty(nameof(Content))]
    public class TabularListViewItem : ContentView
    {
        public static readonly BindableProperty ContentTemplateProperty =
            BindableProperty.Create(nameof(ContentTemplate), typeof(DataTemplate), typeof(TabularListViewItem), propertyChanged: (b, o, n) => ((TabularListViewItem)b).OnContentTemplateChanged((DataTemplate)o, (DataTemplate)n));

        public static readonly BindableProperty ContentDetailTemplateProperty =
            BindableProperty.Create(nameof(ContentDetailTemplate), typeof(DataTemplate), typeof(TabularListViewItem), propertyChanged: (b, o, n) => ((TabularListViewItem)b).OnContentDetailTemplateChanged((DataTemplate)o, (DataTemplate)n));

        /// <summary>
        /// Two-way, so a value set here by SelectCommand or UnselectCommand flows back to whatever
        /// SelectedItem is bound to.
        /// </summary>
        public static readonly BindableProperty SelectedItemProperty = 
            BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(TabularListViewItem), null, BindingMode.TwoWay, propertyChanged: (b, o, n) => ((TabularListViewItem)b).OnSelectedItemChanged(o, n));

        /// <summary>
        /// Set only by SelectCommand, just before it writes SelectedItem, so the change handler can
        /// tell the row that started the selection from rows that merely see the new value.
        /// </summary>
        private bool _isSelected;
        public static readonly BindableProperty OverlayColorProperty = BindableProperty.Create(nameof(OverlayColor), typeof(Color), typeof(TabularListViewItem), new Color());
        public static readonly BindableProperty OverlayOpacityProperty = BindableProperty.Create(nameof(OverlayOpacity), typeof(double), typeof(TabularListViewItem), 0.0);
        /// <summary>
        /// Written only by the two animations through the private setter, ranging between 0 and
        /// OverlayOpacity.
        /// </summary>
        public static readonly BindableProperty AnimatedOpacityProperty = BindableProperty.Create(nameof(AnimatedOpacity), typeof(double), typeof(TabularListViewItem), 0.0);
        public static readonly BindableProperty IsOverlayVisibleProperty = BindableProperty.Create(nameof(IsOverlayVisible), typeof(bool), typeof(TabularListViewItem), false);

        public static readonly BindableProperty IsContentSelectableProperty = BindableProperty.Create(nameof(IsContentSelectable), typeof(bool), typeof(TabularListViewItem), false);

        public static readonly BindableProperty UnselectButtonVisibilityProperty = BindableProperty.Create(nameof(UnselectButtonVisibility), typeof(bool), typeof(TabularListViewItem), false);

        public static readonly BindableProperty UnselectCommandProperty = BindableProperty.Create(nameof(UnselectCommand), typeof(Command), typeof(TabularListViewItem));

        public static readonly BindableProperty SelectCommandProperty = BindableProperty.Create(nameof(SelectCommand), typeof(Command), typeof(TabularListViewItem));

        public DataTemplate ContentTemplate
        {
            private get => (DataTemplate)GetValue(ContentTemplateProperty);
            set => SetValue(ContentTemplateProperty, value);
        }

        /// <summary>
        /// Builds the normal view once and shows it at once, keeping a reference so
        /// OnSelectedItemChanged can put it back after a detail view has been shown.
        /// </summary>
        private void OnContentTemplateChanged(DataTemplate oldValue, DataTemplate newValue)
        {
            Content = _contentView = (View)newValue.CreateContent();
        }

        public DataTemplate ContentDetailTemplate
        {
            private get => (DataTemplate)GetValue(ContentDetailTemplateProperty);
            set => SetValue(ContentDetailTemplateProperty, value);
        }

        /// <summary>
        /// Builds the detail view but does not show it; it only becomes Content when this row is
        /// the selected one.
        /// </summary>
        private void OnContentDetailTemplateChanged(DataTemplate oldValue, DataTemplate newValue)
        {
            _contentDetailView = (View)newValue.CreateContent();
        }

        public object SelectedItem
        {
            get => GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        /// <summary>
        /// Handles the old value first and the new value second. For example, when row A's
        /// SelectCommand runs, A gets old null and new equal to its context with _isSelected true,
        /// so A shows the unselect button and its detail view. Any row with _isSelected false that
        /// gets a non-null new value fades its overlay from 0 up to OverlayOpacity over 300 ms
        /// instead.
        /// </summary>
        private void OnSelectedItemChanged(object oldValue, object newValue)
        {
            if (oldValue != null)
            {
                // The old item is no longer the selection, thus the unselect button needs to be invisible. This needs to be done before the animation.
                UnselectButtonVisibility = false;

                // Create a normal state opacity animation from the overlay opacity to zero and hide the overlay after everything has finished
                new Animation(input => AnimatedOpacity = input,
                        OverlayOpacity, 0, Easing.Linear)
                    .Commit(this, "NormalState", length: 300,
                        finished: (obj, val) => IsOverlayVisible = false);


                // Only the row that was itself selected restores its normal view and its
                // selectability; other rows only fade their overlay out.
                if (oldValue.Equals(BindingContext) && _isSelected)
                {
                    _isSelected = false;
                    IsContentSelectable = true;
                    if (ContentTemplate != null)
                    {
                        Content = _contentView;
                    }
                }
            }

            if (newValue != null)
            {
                if (newValue.Equals(BindingContext) && _isSelected)
                {
                    // The new item is the one being selected, thus the unselect button needs to be visible. This needs to be done before the animation.
                    UnselectButtonVisibility = true;
                    if (ContentDetailTemplate != null)
                    {
                        Content = _contentDetailView;
                    }
                }
                else
                {
                    // When the selection moves straight from one item to another, the old-value
                    // branch has just started the fade-out, so it is stopped here before the
                    // fade-in; otherwise its finished callback would hide the overlay again.
                    this.AbortAnimation("NormalState");
                    IsOverlayVisible = true;

                    // Create an unselected state opacity animation from zero to the overlay opacity after showing the overlay
                    new Animation(input => AnimatedOpacity = input,
                            0, OverlayOpacity, Easing.Linear)
                        .Commit(this, "UnselectedState", length: 300);
                }
            }
        }

        public Color OverlayColor
        {
            get => (Color)GetValue(OverlayColorProperty);
            set => SetValue(OverlayColorProperty, value);
        }

        public double OverlayOpacity
        {
            get => (double)GetValue(OverlayOpacityProperty);
            set => SetValue(OverlayOpacityProperty, value);
        }

        public double AnimatedOpacity
        {
            get => (double)GetValue(AnimatedOpacityProperty);
            private set => SetValue(AnimatedOpacityProperty, value);
        }

        public bool IsOverlayVisible
        {
            get => (bool)GetValue(IsOverlayVisibleProperty);
            set => SetValue(IsOverlayVisibleProperty, value);
        }

        public bool IsContentSelectable
        {
            get => (bool)GetValue(IsContentSelectableProperty);
            set => SetValue(IsContentSelectableProperty, value);
        }

        public bool UnselectButtonVisibility
        {
            get => (bool)GetValue(UnselectButtonVisibilityProperty);
            set => SetValue(UnselectButtonVisibilityProperty, value);
        }

        public Command UnselectCommand
        {
            get => (Command)GetValue(UnselectCommandProperty);
            private set => SetValue(UnselectCommandProperty, value);
        }

        public Command SelectCommand
        {
            get => (Command)GetValue(SelectCommandProperty);
            private set => SetValue(SelectCommandProperty, value);
        }

        /// <summary>
        /// Both commands are created once per instance. Their setters are private, so bindings can
        /// only read them.
        /// </summary>
        public TabularListViewItem()
        {
            // _isSelected must be true before SelectedItem is assigned, because the change handler
            // runs during that assignment and reads it.
            SelectCommand = new Command(obj =>
            {
                _isSelected = true;
                IsContentSelectable = false;
                SelectedItem = BindingContext;
            });
            UnselectCommand = new Command(obj => SelectedItem = null);
        }
        private View _contentView;
        private View _contentDetailView;

        /// <summary>
        /// Copies this row's BindingContext onto whichever view is in Content at that moment; the
        /// view not being shown is left untouched here.
        /// </summary>
        protected override void OnParentSet()
        {
            base.OnParentSet();
            if (Content != null)
                Content.BindingContext = BindingContext;

        }
    }
}
