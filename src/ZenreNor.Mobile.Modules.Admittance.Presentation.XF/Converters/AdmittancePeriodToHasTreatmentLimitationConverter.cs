using System;
using System.Globalization;
using ZenreNor.Mobile.Modules.Admittance.Publics.Models;
using ZenreNor.Mobile.Modules.Admittance.Publics.Providers;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.Admittance.Presentation.XF.Converters
{
    /// <summary>
    /// Converter for converting the period and the treatment limitations provider to a boolean stating if 
    /// the period has any treatment limitations 
    /// </summary>
    public class AdmittancePeriodToHasTreatmentLimitationConverter : IMultiValueConverter
    {
        /// <inheritdoc />
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Expects the provider at index 0 and the period at index 1; wrong types, such as
            // unset bindings, yield false rather than throwing. Fewer than two values throws an
            // IndexOutOfRangeException.
            if (!(values[0] is ITreatmentLimitationsProvider treatmentLimitationsProvider) ||
                !(values[1] is IAdmissionPeriodObject period)) return false;

            return treatmentLimitationsProvider.GetHasTreatmentLimitations(period);
        }
        
        /// <inheritdoc />
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // Display-only converter: binding it two-way throws on write-back.
            throw new NotImplementedException();
        }
    }
}
