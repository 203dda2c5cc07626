/*
 * Picks one of three templates for a floating action button item from its runtime type, and falls
 * back to the plain item template for any other object, null included.
 */
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls
{
    public class FloatingActionButtonItemDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate FloatingActionButtonItem { get; set; }

        public DataTemplate GroupedFloatingActionButtonItem { get; set; }

        public DataTemplate ExecutableGroupedFloatingActionButtonItem { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // If the executable group type derives from FloatingActionButtonGroupItem, this test
            // must come first or the grouped template would win.
            if (item is ExecutableFloatingActionButtonGroupItem )
            {
                return ExecutableGroupedFloatingActionButtonItem;
            }

            if (item is FloatingActionButtonGroupItem)
            {
                return GroupedFloatingActionButtonItem;
            }

            return FloatingActionButtonItem;
        }
    }
}
