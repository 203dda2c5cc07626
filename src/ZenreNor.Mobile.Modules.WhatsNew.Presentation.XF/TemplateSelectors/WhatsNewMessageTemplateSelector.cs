/*
 * Picks a list-cell template for each message: lab messages get LabMessageTemplate and every other
 * IWhatsNewMessage gets WhatsNewMessageTemplate, with both templates set from outside through the
 * properties.
 */
using System;
using ZenreNor.Mobile.Modules.WhatsNew.Publics.Models;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.WhatsNew.Presentation.XF.TemplateSelectors
{
    public class WhatsNewMessageTemplateSelector : DataTemplateSelector
    {
        public DataTemplate LabMessageTemplate { get; set; }
        public DataTemplate WhatsNewMessageTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if (item != null)
            {
                var listItem = item as IWhatsNewMessage;
                if (listItem != null)
                {
                    if (listItem.IsLabMessage)
                    {
                        return LabMessageTemplate;
                    }
                    return WhatsNewMessageTemplate;
                }
            }
            // Null items and items that do not implement IWhatsNewMessage both end up here, so the
            // bound list may hold only such messages.
            throw new Exception("Empty list item");
        }
    }
}
