/*
 * Reformats a day-month-year date string into the display format given as the binding parameter.
 * The class also serves as its own markup extension instance.
 */
using System;
using System.Globalization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Dossier.Presentation.XF.Converters
{
	/// <inheritdoc />
	/// <summary>
	/// Converter that converts a string to a DateTime with the given format (dd-mm-yyy)
	/// </summary>
	public class StringToDateTimeFormatConverter : IMarkupExtension, IValueConverter
	{
		public object ProvideValue(IServiceProvider serviceProvider)
		{
			return this;
		}

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value is string stringValue)
			{
				if (parameter is string format)
				{
					// Day and month may have one or two digits. For example, "5-3-2021" with
					// parameter "yyyy.MM.dd" gives "2021.03.05"; text that doesn't parse falls
					// through.
					if (DateTime.TryParseExact(stringValue, new []{"dd-MM-yyyy", "d-MM-yyyy", "dd-M-yyyy", "d-M-yyyy"}, CultureInfo.InvariantCulture, DateTimeStyles.None, out var date))
						return date.ToString(format);
					// An empty string fails parsing and is shown as a dash.
					if (string.IsNullOrEmpty(stringValue))
						return "-";
				}
			}

			return value;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return !(bool) value;
		}
	}
}
