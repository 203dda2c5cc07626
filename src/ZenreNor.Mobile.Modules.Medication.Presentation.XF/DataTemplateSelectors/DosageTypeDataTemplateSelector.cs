/*
 * Chooses the dosage input layout for an administration from the string in its
 * "InfusionInputTypeCode" field. The item may be the administration model itself or an
 * IObjectViewModel whose CurrentObject is that model. Each template is assigned from XAML, and a
 * code without a matching template gets null.
 */
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Medication.Publics.Models;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.Medication.Presentation.XF.DataTemplateSelectors
{
    internal class DosageTypeDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate DefaultSchemaTemplate { get; set; }

        public DataTemplate BolusTemplate { get; set; }

        public DataTemplate DosageTemplate { get; set; }

        public DataTemplate VolumeRateTemplate { get; set; }

        public DataTemplate VolumeTemplate { get; set; }

        public DataTemplate VolumeTotalDosageTemplate { get; set; }

        public DataTemplate VolumeTotalDosageDosageTemplate { get; set; }

        public DataTemplate VolumeTotalDosageRateDosageTemplate { get; set; }

        public DataTemplate TotalDosageDosageTemplate { get; set; }

        public DataTemplate TotalDosageTemplate { get; set; }

        public DataTemplate VolumeLineTemplate { get; set; }

        public DataTemplate VolumeTotalDosageRateDosageConcentrationTemplate { get; set; }

        public DataTemplate DosageBasedOnBodyMassTemplate { get; set; }

        public DataTemplate InfusionAdditiveTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item,
                                                         BindableObject container)
        {
            // The direct interface check comes first, so the selector works both for bare models
            // in a list and for wrapped view models.
            var people = item as IAdministrationModel ??
                         (item as IObjectViewModel)?.CurrentObject as IAdministrationModel;

            var model = people;
            if (model == null)
            {
                // Items that are neither an administration model nor a view model wrapping one get
                // no template.
                return null;
            }

            // The administration must also implement IMedicationModel, or this cast throws. The
            // field value must be a string or null, or the string cast in the switch throws.
            var infusionInputType = ((IMedicationModel)model)["InfusionInputTypeCode"].Value;
            switch ((string)infusionInputType)
            {
                // An empty code selects the default schema layout. A null code matches no case and
                // falls to the default branch.
                case "":
                    return DefaultSchemaTemplate;
                case "1":
                    return VolumeTemplate;
                case "2":
                    return VolumeTotalDosageTemplate;
                case "3":
                    return VolumeRateTemplate;
                case "4":
                    return VolumeTotalDosageRateDosageTemplate;
                case "5":
                    return DosageTemplate;
                case "6":
                    return TotalDosageDosageTemplate;
                case "7":
                    return TotalDosageTemplate;
                case "8":
                    return VolumeTotalDosageDosageTemplate;
                case "9":
                    return VolumeLineTemplate;
                // Codes are matched as exact strings, so "12" is distinct from "1" followed by
                // "2", and a padded value such as " 1" matches nothing.
                case "12":
                    return VolumeTotalDosageRateDosageConcentrationTemplate;
                default:
                    // Every code other than those listed returns null.
                    return null;
            }
        }
    }
}
