/*
 * Chooses the row template for an AdministrationItem from its ItemTypeCode, and a linked infusion
 * overrides the plain layout for codes "E" and "D". Each template property that is not set from
 * XAML is created the first time it is read, with a fixed row view type, and that instance is
 * stored for later reads. Items that are not AdministrationItem get null.
 */
using ZenreNor.Mobile.Modules.Medication.Models;
using ZenreNor.Mobile.Modules.Medication.Presentation.XF.Controls.Administration.AdministrationItems;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.Medication.Presentation.XF.DataTemplateSelectors
{
    public class ItemTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// These backing fields stay null until assigned or until their property is first read.
        /// </summary>
        private DataTemplate _defaultItemTemplate;
        private DataTemplate _emptyTimeItemTemplate;
        private DataTemplate _infusionActionItemTemplate;
        private DataTemplate _infusionRepeatItemTemplate;
        private DataTemplate _infusionIntermittentItemTemplate;
        public DataTemplate DefaultItemTemplate
        {
            get => _defaultItemTemplate ?? (_defaultItemTemplate = new DataTemplate(typeof(DefaultItem)));
            set => _defaultItemTemplate = value;
        }

        public DataTemplate EmptyTimeItemTemplate
        {
            get => _emptyTimeItemTemplate ?? (_emptyTimeItemTemplate = new DataTemplate(typeof(EmptyTimeItem)));
            set => _emptyTimeItemTemplate = value;
        }

        public DataTemplate InfusionActionItemTemplate
        {
            get => _infusionActionItemTemplate ?? (_infusionActionItemTemplate = new DataTemplate(typeof(EmptyTimeItem)));
            set => _infusionActionItemTemplate = value;
        }

        public DataTemplate InfusionRepeatItemTemplate
        {
            get => _infusionRepeatItemTemplate ?? (_infusionRepeatItemTemplate = new DataTemplate(typeof(EmptyTimeItem)));
            set => _infusionRepeatItemTemplate = value;
        }

        public DataTemplate InfusionIntermittentItemTemplate
        {
            get => _infusionIntermittentItemTemplate ?? (_infusionIntermittentItemTemplate = new DataTemplate(typeof(EmptyTimeItem)));
            set => _infusionIntermittentItemTemplate = value;
        }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if (!(item is AdministrationItem administrationItem))
            {
                return null;
            }

            switch (administrationItem.ItemTypeCode)
            {
                case "E":
                    // Infusion is checked for null before ObjectId is read, so items without an
                    // infusion fall through to the empty-time template. Both conditions must hold
                    // to select the intermittent layout.
                    if (administrationItem.Infusion != null &&
                        administrationItem.Infusion.ObjectId.IsVoid == false)
                    {
                        return InfusionIntermittentItemTemplate;
                    }

                    return EmptyTimeItemTemplate;
                case "D":
                    // The same infusion test applies as for "E", but the fallback here is the
                    // default row instead of the empty-time row.
                    if (administrationItem.Infusion != null &&
                        administrationItem.Infusion.ObjectId.IsVoid == false)
                    {
                        return InfusionIntermittentItemTemplate;
                    }

                    return DefaultItemTemplate;
                // "F" always uses the intermittent layout, whether or not an infusion is attached.
                case "F":
                    return InfusionIntermittentItemTemplate;
                case "A":
                    return InfusionActionItemTemplate;
                case "R":
                    return InfusionRepeatItemTemplate;
                // An unknown code falls back to the default row, and so does a null code, since a
                // null string matches no case.
                default:
                    return DefaultItemTemplate;
            }
        }
    }
}
