/*
 * Chooses one of five XAML-assigned templates for an administration dosage editor row, based on
 * the name of its field. The match is an exact, case-sensitive string comparison. A template
 * property that was never set yields a null template for its field.
 */
using ZenreNor.Mobile.Modules.Medication.ViewModels;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.Medication.Presentation.XF.DataTemplateSelectors
{
    public class AdministrationFieldDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate AmountTemplate
        {
            get;
            set;
        }

        public DataTemplate RateTemplate
        {
            get;
            set;
        }

        public DataTemplate DosageTemplate
        {
            get;
            set;
        }

        public DataTemplate VolumeTemplate
        {
            get;
            set;
        }

        public DataTemplate TotalDosageTemplate
        {
            get;
            set;
        }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // A null item gets no template, and the cast below is skipped.
            if (item == null)
            {
                return null;
            }

            // The cast throws InvalidCastException for any item that is not an
            // EditAdministrationDosageViewModel.
            switch (((EditAdministrationDosageViewModel)item).Field.FieldName)
            {
                case "Amount":
                    return AmountTemplate;

                case "Rate":
                    return RateTemplate;

                case "Dosage":
                    return DosageTemplate;

                case "TotalDosage":
                    return TotalDosageTemplate;

                case "Volume":
                    return VolumeTemplate;
                // Any field name without a case throws, so adding a new field kind needs both a
                // case here and a template property.
                default:
                    throw new System.NotImplementedException();
            }
        }
    }
}
