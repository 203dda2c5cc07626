using ZenreNor.Mobile.Core.XF.Presentation.Controls.Utils;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls
{
    /// <summary>
    /// A <see cref="Grid"/> that reports the touches its renderer passes on, and shows them through
    /// its visual state: "Pressed" while the finger is down, "Normal" otherwise.
    /// </summary>
    public class TouchGrid : Grid
    {
        /// <summary>
        /// The backing store for <see cref="ForegroundColor"/>.
        /// </summary>
        public static readonly BindableProperty ForegroundColorProperty =
            BindableProperty.Create(nameof(ForegroundColor), typeof(Color), typeof(TouchGrid), Color.Transparent);

        /// <summary>
        /// The backing store for <see cref="IsTouchEnabled"/>.
        /// </summary>
        public static readonly BindableProperty IsTouchEnabledProperty =
            BindableProperty.Create(nameof(IsTouchEnabled), typeof(bool), typeof(TouchGrid), true);

        /// <summary>
        /// The backing store for <see cref="StateName"/>.
        /// </summary>
        public static readonly BindableProperty StateNameProperty =
            BindableProperty.Create(nameof(StateName), typeof(string), typeof(TouchGrid), null,
                propertyChanged: (b, o, n) => VisualStateManager.GoToState((TouchGrid)b, (string)n));

        /// <summary>
        /// Occurs for every touch state the grid goes through.
        /// </summary>
        public event TouchStateEventHandler Touched;

        /// <summary>
        /// Gets or sets the color painted over the children, e.g. by the "Pressed" visual state.
        /// </summary>
        public Color ForegroundColor
        {
            get => (Color)GetValue(ForegroundColorProperty);
            set => SetValue(ForegroundColorProperty, value);
        }

        /// <summary>
        /// Gets or sets whether touches are passed on to the grid.
        /// </summary>
        public bool IsTouchEnabled
        {
            get => (bool)GetValue(IsTouchEnabledProperty);
            set => SetValue(IsTouchEnabledProperty, value);
        }

        /// <summary>
        /// Gets or sets the name of the visual state the grid is in.
        /// </summary>
        public string StateName
        {
            get => (string)GetValue(StateNameProperty);
            set => SetValue(StateNameProperty, value);
        }

        /// <summary>
        /// Called by the renderer for a touch on the grid. A touch that goes down and up on the grid
        /// is a tap, reported once more as <see cref="TouchStates.Ended"/>.
        /// </summary>
        /// <param name="state">The touch state: <see cref="TouchStates.Down"/>, <see cref="TouchStates.Up"/> or <see cref="TouchStates.Cancel"/>.</param>
        public virtual void OnTouchEvent(TouchStates state)
        {
            StateName = state == TouchStates.Down ? "Pressed" : "Normal";
            OnTouched(state);

            if (state == TouchStates.Up)
            {
                OnTouched(TouchStates.Ended);
            }
        }

        /// <summary>
        /// Raises <see cref="Touched"/>.
        /// </summary>
        /// <param name="state">The touch state to report.</param>
        protected virtual void OnTouched(TouchStates state)
        {
            Touched?.Invoke(this, state);
        }
    }
}
