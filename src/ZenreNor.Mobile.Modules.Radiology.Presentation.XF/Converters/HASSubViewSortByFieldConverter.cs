/*
 * Sorts an array of ObjectModel items in place by the value of one named field, so a bound list
 * shows them in that order. Convert builds a nested comparer from the Field and SortDescending
 * properties and passes it to Array.Sort, which calls Compare on pairs of items. The same array
 * instance is returned, so the caller's array is reordered as well. Any input that is not an
 * ObjectModel array passes through untouched.
 */
using ZenreNor.Mobile.Core.Data;
using Xamarin.Forms;
using System;
using System.Collections;
using System.Globalization;

namespace ZenreNor.Mobile.Modules.Radiology.Presentation.XF.Converters
{
    /// <summary>
    /// Converts a maybe sorted ObjectModel[], used in HasSubViews to a sorted ObjectModel[] based on a certain field.
    /// </summary>
    public class HASSubViewSortByFieldConverter : IValueConverter
    {
        /// <summary>
        /// The IComparer used to sort ObjectModels based on a certain field.
        /// </summary>
        private class ObjectModelFieldComparer : IComparer
        {
            /// <summary>
            /// The field key is read from both items on every comparison and stays fixed for the
            /// comparer's lifetime.
            /// </summary>
            private string _fieldToCompare;
            private bool _sortDescending;

            public ObjectModelFieldComparer(string fieldToCompare, bool sortDescending)
            {
                _fieldToCompare = fieldToCompare;
                _sortDescending = sortDescending;
            }

            /// <inheritdoc />
            public int Compare(object x, object y)
            {
                // Both arguments must be ObjectModel and both field values must be IComparable. A
                // null or non-comparable value falls through to the throws below, and Array.Sort
                // reports such an exception as an InvalidOperationException.
                if (x is ObjectModel objectModelX)
                {
                    if (y is ObjectModel objectModelY)
                    {
                        object firstField = objectModelX[_fieldToCompare].Value;
                        object secondField = objectModelY[_fieldToCompare].Value;
                        if (firstField is IComparable firstFieldComparable)
                        {
                            if (secondField is IComparable secondFieldComparable)
                            {
                                // Descending order swaps the operands rather than negating the
                                // result: values 3, 1, 2 sort to 1, 2, 3 ascending and to 3, 2, 1
                                // descending.
                                if (_sortDescending)
                                {
                                    return secondFieldComparable.CompareTo(firstFieldComparable);
                                }
                                return firstFieldComparable.CompareTo(secondFieldComparable);
                            }
                        }
                        throw new ArgumentException("Provided objects must be of type IComparable");
                    }
                }
                throw new ArgumentException("Provided arguments must be of type ObjectModel");
            }
        }

        /// <summary>
        /// The field to order by
        /// </summary>
        public string Field { get; set; }

        /// <summary>
        /// Specify true to sort value descending ( it reverses the sorting)
        /// </summary>
        public bool SortDescending { get; set; }

        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // This is checked before the value, so a missing Field throws even when the input is
            // not an array.
            if (string.IsNullOrWhiteSpace(Field))
            {
                throw new ArgumentException("Property 'Field' cannot be empty");
            }

            if (value is ObjectModel[] objectModelArray)
            {
                System.Array.Sort(objectModelArray, new ObjectModelFieldComparer(Field, SortDescending));
                return objectModelArray;
            }
            return value;
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
