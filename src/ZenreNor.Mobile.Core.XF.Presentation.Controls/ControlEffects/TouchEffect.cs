using System.Collections.Generic;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.ControlEffects
{
    /// <summary>
    ///     Offers <see cref="ItemActionsSource"/> in a context menu when the element is long pressed.
    /// </summary>
    public class TouchEffect : BaseEffect<TouchEffect>
    {
        /// <summary>
        ///     Gets or sets the element the menu belongs to; an item without a parameter executes with its binding
        ///     context.
        /// </summary>
        public new VisualElement Element { get; set; }

        /// <summary>
        ///     Gets or sets the actions of the menu.
        /// </summary>
        public IEnumerable<ItemAction> ItemActionsSource { get; set; }
    }
}
