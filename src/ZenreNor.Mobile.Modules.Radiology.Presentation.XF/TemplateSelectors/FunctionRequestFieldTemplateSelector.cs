using ZenreNor.Mobile.Modules.Radiology.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.Radiology.Presentation.XF.TemplateSelectors
{
    /// <summary>
    /// Gets a FunctionRequestFieldItemTemplate based on the type of the object.
    /// </summary>
    internal class FunctionRequestFieldTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Gets or sets the memo field data template.
        /// </summary>
        public DataTemplate MemoFieldDataTemplate { get; set; }

        /// <summary>
        /// Gets or sets the code object data template.
        /// </summary>
        public DataTemplate CodeObjectDataTemplate { get; set; }

        /// <inheritdoc />
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // Anything that is not an IFunctionRequestField, or has a field type other than String
            // or Memo, falls through to null.
            if (item is IFunctionRequestField field)
            {
                switch (field.FieldType)
                {
                    // Plain string fields are shown with the code object template, not a dedicated
                    // string template.
                    case ExchangeFieldValueType.String:
                        return CodeObjectDataTemplate;
                    case ExchangeFieldValueType.Memo:
                        return MemoFieldDataTemplate;
                }
            }
            // Null means no template applies here; callers must cope with items that get no
            // template.
            return null;
        }
    }
}
