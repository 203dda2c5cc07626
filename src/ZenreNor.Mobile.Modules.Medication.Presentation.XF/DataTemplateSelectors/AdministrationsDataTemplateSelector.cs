/*
 * Picks between a group template and an item template for mixed administration lists, based on
 * which interface the item implements. The group check runs first, so an object that implements
 * both gets the group template. An object that implements neither, including null, gets null.
 */
using ZenreNor.Mobile.Modules.Medication.Publics.Models;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.Medication.Presentation.XF.DataTemplateSelectors
{
    internal class AdministrationsDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate AdministrationGroupTemplate
        {
            get;
            set;
        }

        public DataTemplate AdministrationItemTemplate
        {
            get;
            set;
        }

        protected override DataTemplate OnSelectTemplate(object item,
            BindableObject container)
        {
            if (item is IAdministrationGroupModel)
            {
                return AdministrationGroupTemplate;
            }

            return item is IAdministrationItemModel ? AdministrationItemTemplate : null;
        }
    }
}
