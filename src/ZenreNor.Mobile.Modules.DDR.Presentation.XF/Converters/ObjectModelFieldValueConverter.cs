/*
 * Converts object-field values between the model and the control. The field's
 * ObjectFieldControlViewModel comes from the BindingContext of the View held in
 * ConverterParameter, not from the binding's parameter argument. For time fields, Convert returns
 * the DateTime's TimeOfDay and ConvertBack adds the TimeSpan to CSDateTime.CSEMPTYDATE. Otherwise
 * an ObjectModel, or an array of them, is wrapped as LookupOption items built from its DataSource
 * and the field configuration, and ConvertBack unwraps them. Values of any other type pass through
 * unchanged.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.DDR.Legacy.ViewModels.Controls;
using ZenreNor.Mobile.Modules.DDR.Models;
using ZenreNor.Mobile.Modules.DDR.Publics.Models.Configuration;
using static ZenreNor.PlatformServices.Shared.SharedConstants;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.DDR.Presentation.XF.Converters
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public class ObjectModelFieldValueConverter : BindableObject, IValueConverter
    {
        public object ConverterParameter { get; set; }

        ///<inheritdoc/>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var objectFieldControlViewModel = GetObjectFieldControlViewModel(ConverterParameter);

            if (objectFieldControlViewModel != null)
            {
                // The time check runs first and returns at once, so a time field never reaches the
                // lookup branches. The value must then be a DateTime, or the cast throws.
                if (objectFieldControlViewModel.FieldType.Equals(PlatformServices.Shared.Protocol.ExchangeFieldValueType.Time))
                {
                    return ((DateTime)value).TimeOfDay;
                }
            }

            // Without a view model no LookupOption can be built, so the ObjectModel is returned as
            // it is.
            if (value is ObjectModel objectValue && objectFieldControlViewModel != null)
            {
                return new LookupOption(objectValue.DataSource, objectFieldControlViewModel.ObjectFieldConfiguration);
            }

            if (value is ObjectModel[] arrayValue && objectFieldControlViewModel != null)
            {
                // Each array element becomes its own LookupOption, and all of them share the same
                // field configuration.
                return arrayValue.Select(item => new LookupOption(item.DataSource, objectFieldControlViewModel.ObjectFieldConfiguration)).ToList();
            }

            return value;
        }

        ///<inheritdoc/>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var objectFieldControlViewModel = GetObjectFieldControlViewModel(ConverterParameter);

            if (objectFieldControlViewModel != null)
            {
                if (objectFieldControlViewModel.FieldType.Equals(PlatformServices.Shared.Protocol.ExchangeFieldValueType.Time))
                {
                    return CSDateTime.CSEMPTYDATE + (TimeSpan)value;
                }
            }

            if (value is LookupOption objectValue)
            {
                return new ObjectModel(objectValue.DataSource);
            }

            if (value is List<object> arrayValue)
            {
                // Each element is cast as it stands, so the list must already hold ObjectModel
                // instances. Otherwise ToArray throws InvalidCastException while it enumerates.
                return arrayValue.Cast<ObjectModel>().ToArray();
            }

            return value;
        }

        private ObjectFieldControlViewModel GetObjectFieldControlViewModel(object parameter)
        {
            // Any parameter that is not a View yields null, and so does a View whose
            // BindingContext is another type. A null result turns both conversions into
            // pass-through.
            if (parameter is View view)
            {
                return view.BindingContext as ObjectFieldControlViewModel;
            }

            return null;
        }
    }
}
