/*
 * Formats a contact's relation text for display by appending the descriptions of its contact
 * properties, supplied through a bindable property. Each Convert call rebinds that property from
 * the converter parameter and then reads it, so the binding must be in place before the text is
 * built.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ZenreNor.Mobile.Modules.Patient.Publics.Models;
using Xamarin.Forms;
namespace ZenreNor.Mobile.Modules.Dossier.Presentation.XF.Converters
{
	/// <summary>
	/// Appends contact properties to the source string
	/// </summary>
	internal class ContactRelationPropertiesAppendConverter : BindableObject, IValueConverter
	{
		/// <summary>
		/// Private static property that holds the contact properties taken from the binding; it is
		/// one-way, so the converter only reads it.
		/// </summary>
		private static readonly BindableProperty ContactPropertiesProperty =
			BindableProperty.Create(nameof(ContactProperties),
				typeof(IEnumerable<IPatientContactProperty>),
				typeof(ContactRelationPropertiesAppendConverter),
				defaultBindingMode: BindingMode.OneWay);

		/// <summary>
		/// The properties of the relation
		/// </summary>
		private IEnumerable<IPatientContactProperty> ContactProperties
		{
			get => (IEnumerable<IPatientContactProperty>) GetValue(ContactPropertiesProperty);

			set => SetValue(ContactPropertiesProperty, value);
		}

		/// <inheritdoc />
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Rebinds on every call. If the parameter is not a Binding, an empty-path Binding is
			// used, which targets the converter's own binding context.
			SetBinding(ContactPropertiesProperty, parameter as Binding ?? new Binding());

			string formattedValue = (string) value;
			// With a null or empty sequence the value is returned unchanged; for example, "Mother"
			// with descriptions "Guardian" and "Emergency" becomes "Mother - Guardian/Emergency".
			if(ContactProperties != null && ContactProperties.Any())
			{
				formattedValue += " - ";
				formattedValue += string.Join("/", ContactProperties.Select(contactProperty => contactProperty.Description));
			}

			return formattedValue;
		}

		/// <inheritdoc />
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
