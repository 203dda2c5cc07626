/*
 * Turns a bound collection field of object models into one display string. For each model, the
 * field named by FieldName is read as its display value. The values are joined with Separator
 * after a Start prefix. FieldName, Separator and Start are plain settable properties, so they can
 * be set where the converter is declared and are read on each conversion.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using ZenreNor.Mobile.Core.Data;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.Agenda.Presentation.XF.Converters
{
    public class ObjectModelsToStringConverter : IValueConverter
    {
        /// <summary>
        /// FieldName defaults to "Omschrijving", and the separator defaults to a comma and a space.
        /// </summary>
        private string _fieldName = "Omschrijving";
        private string _separator = ", ";
        private string _start = "";

        public string FieldName
        {
            get { return _fieldName; }
            set { _fieldName = value; }
        }

        public string Separator
        {
            get { return _separator; }
            set { _separator = value; }
        }

        public string Start
        {
            get { return _start; }
            set { _start = value; }
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The direct cast means a bound value of any other type throws InvalidCastException,
            // and a null value throws when Value is read.
            var collectionObjectModelField = (CollectionObjectModelField<ObjectModel>) value;

            return Join(collectionObjectModelField.Value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The result is built by repeated concatenation. An empty collection returns Start
        /// unchanged. If the first display value is empty, no separator is written before the next
        /// value.
        /// </summary>
        private string Join(IEnumerable<ObjectModel> objectModels)
        {
            string result = Start;
            foreach (ObjectModel objectModel in objectModels)
            {
                // The separator is only added once text follows Start. With Start "Met: " the result is
                // "Met: A, B", and with an empty Start it is "A, B".
                if (result.Length > Start.Length)
                {
                    result += Separator;
                }

                // Each model must contain a field named FieldName.
                result += objectModel[FieldName].DisplayValue;
            }

            return result;
        }
    }
}
