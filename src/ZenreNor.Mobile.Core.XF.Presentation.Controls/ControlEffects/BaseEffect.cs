using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.ControlEffects
{
    /// <inheritdoc />
    /// <typeparam name="TEffect">
    ///     The type of efferct class implementing this class for a specific platform.
    /// </typeparam>
    public abstract class BaseEffect<TEffect> : BaseEffect
    {
        /// <inheritdoc />
        protected BaseEffect() : base(typeof(TEffect))
        {
        }
    }
}
