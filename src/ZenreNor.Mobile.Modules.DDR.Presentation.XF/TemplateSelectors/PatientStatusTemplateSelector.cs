/*
 * Picks the template for an answer set record: records whose TypeItem is exactly "L" get
 * QuestionnaireTemplate, and all other records get DefaultTemplate.
 */
using ZenreNor.Mobile.Modules.DDR.Publics.Models;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.DDR.Presentation.XF.TemplateSelectors
{
    public class PatientStatusTemplateSelector : DataTemplateSelector
    {
        public DataTemplate DefaultTemplate { get; set; }
        public DataTemplate QuestionnaireTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            var typedItem = item as IAnswerSetRecordObject;
            if (typedItem != null)
            {
                if (typedItem.TypeItem == "L")
                {
                    return QuestionnaireTemplate;
                }

                return DefaultTemplate;
            }
            // Items that are not IAnswerSetRecordObject, null included, get no template.
            return null;
        }

    }
}
