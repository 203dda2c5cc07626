/*
 * Chooses the header template for an administration group, using a separate template for
 * continuous infusion groups. Any item that is not an AdministrationGroup gets null.
 */
using ZenreNor.Mobile.Modules.Medication.Models;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.Medication.Presentation.XF.DataTemplateSelectors
{
    public class GroupTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Both backing fields stay null until a template is assigned or the property is first
        /// read.
        /// </summary>
        private DataTemplate _defaultGroupTemplate;
        private DataTemplate _infusionContiniousGroupTemplate;

        public DataTemplate DefaultGroupTemplate
        {
            // The first read of an unset property stores a new empty DataTemplate, so later reads
            // return that same instance and a group never gets a null template.
            get => _defaultGroupTemplate ?? (_defaultGroupTemplate = new DataTemplate());
            set => _defaultGroupTemplate = value;
        }

        public DataTemplate InfusionContiniousGroupTemplate
        {
            get => _infusionContiniousGroupTemplate ?? (_infusionContiniousGroupTemplate = new DataTemplate());
            set => _infusionContiniousGroupTemplate = value;
        }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if (!(item is AdministrationGroup group))
            {
                return null;
            }

            return group.IsInfusionContiniousGroup
                ? InfusionContiniousGroupTemplate
                : DefaultGroupTemplate;
        }
    }
}
