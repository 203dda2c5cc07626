using Xamarin.Forms;
using ZenreNor.Mobile.Modules.Dcr.Models.ControlModels;

namespace ZenreNor.Mobile.Modules.Dcr.Presentation.XF.TemplateSelectors
{
    /// <summary>
    /// Selects the <see cref="DataTemplate"/> for a field of a DCR registration draft by the type of its control model.
    /// </summary>
    public class ControlModelDataTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Gets or sets the template for a <see cref="MemoControlModel"/>.
        /// </summary>
        public DataTemplate MemoTemplate { get; set; }

        /// <summary>
        /// Gets or sets the template for an <see cref="IntegerControlModel"/>.
        /// </summary>
        public DataTemplate IntegerTemplate { get; set; }

        /// <summary>
        /// Gets or sets the template for a <see cref="BooleanControlModel"/>.
        /// </summary>
        public DataTemplate BooleanTemplate { get; set; }

        /// <summary>
        /// Gets or sets the template for an <see cref="EmptyDateTimeControlModel"/>.
        /// </summary>
        public DataTemplate DateTimeTemplate { get; set; }

        /// <summary>
        /// Gets or sets the template for a <see cref="BasePickerControlModel"/>.
        /// </summary>
        public DataTemplate PickerTemplate { get; set; }

        /// <summary>
        /// Gets or sets the template for any other control model, such as <see cref="UnsupportedTypeModel"/>.
        /// </summary>
        public DataTemplate UnsupportedTemplate { get; set; }

        /// <inheritdoc />
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            switch (item)
            {
                case MemoControlModel _:
                    return MemoTemplate;
                case IntegerControlModel _:
                    return IntegerTemplate;
                case BooleanControlModel _:
                    return BooleanTemplate;
                case EmptyDateTimeControlModel _:
                    return DateTimeTemplate;
                case BasePickerControlModel _:
                    return PickerTemplate;
                default:
                    return UnsupportedTemplate;
            }
        }
    }
}
