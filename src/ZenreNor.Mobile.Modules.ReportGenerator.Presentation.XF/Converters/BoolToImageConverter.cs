using System;
using System.Globalization;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.ReportGenerator.Presentation.XF.Converters
{
    /// <summary>
    /// Converter om een boolean naar het juiste platform-afhankelijke bestand te converteren.
    /// </summary>
    public class BoolToImageConverter : IValueConverter
    {
        /// <summary>
        /// Zet waardes van het ene naar het andere type waarbij er gebruik wordt gemaakt van het default platform-specifieke bestand.
        /// </summary>
        /// <param name = "value"> De te converteren waarde. </param>
        /// <param name = "targetType"> Het conversiedoeltype. </param>
        /// <param name = "parameter"> De te gebruiken converter parameter. </param>
        /// <param name = "culture"> De cultuur die worden gebruikt in de converter. </param>
        /// <returns> Converteren waarde. </returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value must be a non-null bool, and TrueImageSource and FalseImageSource must be
            // OnPlatform<FileImageSource> resources, otherwise a cast throws. The OnPlatform
            // object itself is returned, not one platform's file.
            return (bool)value ? (OnPlatform<FileImageSource>)Application.Current.Resources["TrueImageSource"] : (OnPlatform<FileImageSource>)Application.Current.Resources["FalseImageSource"];
        }

        /// <summary>
        /// Converteert een waarde terug.
        /// Hiervoor wordt steeds de instructie 'throw new NotImplementedException();' gebruikt.
        /// </summary>
        /// <param name = "value"> De te converteren waarde. </param>
        /// <param name = "targetType"> Het conversiedoeltype. </param>
        /// <param name = "parameter"> De te gebruiken converter parameter. </param>
        /// <param name = "culture"> De cultuur die worden gebruikt in de converter. </param>
        /// <returns> Converteren waarde. </returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // This converter supports one-way bindings only; a two-way binding would throw here.
            throw new NotImplementedException();
        }
    }
}
