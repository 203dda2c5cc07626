using System;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.ReportGenerator.Presentation.XF.Behaviors
{
    /// <summary>
    /// Gedrag om te kijken of het DataTemplate te groot is.
    /// </summary>
    /// <seealso cref="Image" />
    public class MoreTextIndicatorBehavior : Behavior<Image>
    {
        #region Dependency properties
        /// <summary>
        /// Bindbare eigenschap voor de container waarvan de inhoud gemeten wordt.
        /// </summary>
        public static readonly BindableProperty ContainerProperty = BindableProperty.Create(
            nameof(Container),
            typeof(View),
            typeof(MoreTextIndicatorBehavior),
            null,
            propertyChanged: (b, o, n) => ((MoreTextIndicatorBehavior)b).ContainerPropertyChanged());

        /// <summary>
        /// The container
        /// </summary>
        public View Container
        {
            get => (View)GetValue(ContainerProperty);
            set => SetValue(ContainerProperty, value);
        }
        #endregion
        #region Private fields
        private Image ImageIndicator;

        private double ChildrenTotalHeight;

        private double ContainerHeight;

        #endregion
        #region Private methods

        /// <summary>
        /// Only children present when Container is set are measured. HeightRequest -1 is the unset
        /// default, and without a fixed height there is nothing to compare against.
        /// </summary>
        private void ContainerPropertyChanged()
        {
            if (Container is Layout<View> container)
            {
                // Ensure that the height container and its children are correctly set.
                if (Container.HeightRequest == -1)
                {
                    throw new Exception("HeightRequest parameter must be set.");
                }

                // For example, HeightRequest 100 with padding 10 top and bottom gives 80 of usable
                // height.
                ContainerHeight = container.HeightRequest - container.Padding.Top - container.Padding.Bottom;

                foreach (View children in container.Children)
                {
                    children.SizeChanged += LayoutChild_SizeChanged;
                }
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        private void LayoutChild_SizeChanged(object sender, EventArgs e)
        {
            View children = (View)sender;

            // Remove the event handler once done.
            children.SizeChanged -= LayoutChild_SizeChanged;

            ChildrenTotalHeight += children.Height;

            // Once the summed heights reach the usable height, the indicator is shown and this
            // child is shrunk by the overflow, to 0 at most. With 80 usable and children of 30, 30
            // and 40, the total is 100, so the last child's HeightRequest becomes 40 - 20 = 20.
            if (ChildrenTotalHeight >= ContainerHeight)
            {
                ImageIndicator.IsVisible = true;
                children.HeightRequest = children.Height - Math.Min(children.Height, ChildrenTotalHeight - ContainerHeight);
            }
        }

        #endregion
        #region Public methods
        /// <summary>
        /// Called when attached.
        /// </summary>
        /// <param name="bindable">The bindable.</param>
        protected override void OnAttachedTo(Image bindable)
        {
            base.OnAttachedTo(bindable);
            ImageIndicator = bindable;
            // The indicator stays hidden until a measured overflow shows it.
            ImageIndicator.IsVisible = false;
        }
        #endregion
    }
}
