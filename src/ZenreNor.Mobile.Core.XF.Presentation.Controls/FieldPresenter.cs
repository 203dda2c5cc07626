/*
 * Presents one object model field by building, once, a control that suits the field's value type
 * and its read-only state. A change of `Field` triggers the build. Editable fields get input
 * controls such as Switch, Entry, pickers and date/time views. Read-only fields get images, model
 * presenters, a collection view or a Label. After the control is set, the field's first validation
 * result fills the inherited validation message and severity, unless a message was set explicitly.
 * `ForceReadOnly` and `ShowSameControlWhenReadOnly` steer which of the two control sets is used.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.XF.Presentation.Controls.Internal;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.XF.Presentation.Controls.AttachedProperties;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls
{
    /// <summary>
    ///     Presenter to present <see cref="IObjectModelField"/>.
    /// </summary>
    public class FieldPresenter : ValuePresenter
    {
        /// <summary>
        /// The field to present.
        /// </summary>
        public static readonly BindableProperty FieldProperty =
            BindableProperty.Create("Field", typeof(IObjectModelField), typeof(FieldPresenter), default(IObjectModelField), BindingMode.OneWay, null,
                (b, o, n) => ((FieldPresenter)b).OnFieldChanged(n as IObjectModelField));

        /// <summary>
        ///     Gets or sets the field to present.
        /// </summary>
        public IObjectModelField Field
        {
            get { return (IObjectModelField)GetValue(FieldProperty); }
            set { SetValue(FieldProperty, value); }
        }

        /// <summary>
        /// Content is created only on the first non-null field. A later change of `Field` leaves
        /// the existing control in place.
        /// </summary>
        private void OnFieldChanged(IObjectModelField field)
        {
            if (Content != null) return;
            if (field == null) return;

            View view = CreateContentView(field);
            // will happen when field type is not supported yet
            if (view == null)
            {
                // The log service is optional, so without one an unsupported type leaves the
                // presenter empty with no log entry.
                ServiceLocator.Default.GetOptionalService<ILogService>()?.LogWarning($"Could not create dynamic control for field {field.FieldName} with type {field.FieldType}");
                return;
            }

            Content = view;

            // An explicitly set `ValidationMessage` wins over the field's own results. Only the
            // first result is used, for both its text and its severity.
            if (!IsSet(ValidationMessageProperty))
            {
                ExchangeValidationResult validationResult = Field?.ValidationResults?.FirstOrDefault();
                if (validationResult != null)
                {
                    ValidationMessage = validationResult.Text;
                    SeverityLevel = validationResult.Severity;
                }
            }
        }

        private View CreateContentView(IObjectModelField field)
        {
            // The editable set is used when the field is writable and not forced read-only, or
            // whenever `ShowSameControlWhenReadOnly` is true. Example: `IsReadOnly` true with
            // `ShowSameControlWhenReadOnly` true still gives an editable control.
            if ((!ForceReadOnly && !field.IsReadOnly) || ShowSameControlWhenReadOnly)
            {
                return CreateEditableContentView(field);
            }

            return CreateReadOnlyContentView(field);
        }

        /// <summary>
        /// Image has no case here, so an editable image field reaches default, returns null, and
        /// gets only the warning.
        /// </summary>
        private View CreateEditableContentView(IObjectModelField field)
        {
            switch (field.FieldType)
            {
                case ExchangeFieldValueType.Boolean:
                    return new Switch
                    {
                        HorizontalOptions = LayoutOptions.Start
                    };
                case ExchangeFieldValueType.Date:
                    // A null `IsRequired` counts as required. Only an explicit false selects the
                    // Empty variant.
                    return field.IsRequired == null || field.IsRequired.Value ? new DateView() as View : new EmptyDateView();
                case ExchangeFieldValueType.DateTime:
                    if (field.IsRequired == null || field.IsRequired.Value)
                    {
                        DateTimeView dt = new DateTimeView();
                        // `HasMargin` comes from the base presenter. When it is false, the
                        // date-time view's padding is set to zero.
                        if (!HasMargin)
                        {
                            dt.Padding = new Thickness(0);
                        }
                        return dt;
                    }
                    else
                    {
                        EmptyDateTimeView dt = new EmptyDateTimeView();
                        if (!HasMargin)
                        {
                            dt.Padding = new Thickness(0);
                        }
                        return dt;
                    }
                // All three numeric kinds share one NumericEntry, including TimeSpan.
                case ExchangeFieldValueType.Integer:
                case ExchangeFieldValueType.TimeSpan:
                case ExchangeFieldValueType.Float:
                    return new NumericEntry();
                case ExchangeFieldValueType.Memo:
                    return new Editor();
                // Both reference kinds are edited through the same PickerView.
                case ExchangeFieldValueType.ObjectReference:
                case ExchangeFieldValueType.CollectionReference:
                    return new PickerView();
                case ExchangeFieldValueType.String:
                    return new Entry();
                case ExchangeFieldValueType.Time:
                    return field.IsRequired == null || field.IsRequired.Value ? new TimeView() as View : new EmptyTimeView();
                default:
                    return null;
            }
        }

        private View CreateReadOnlyContentView(IObjectModelField field)
        {
            switch (field.FieldType)
            {
                // A boolean shows as a 16 by 16 image cached in memory. String, Date, numeric and
                // other types fall through to a Label.
                case ExchangeFieldValueType.Boolean:
                    return new CachedImage
                    {
                        CacheType = FFImageLoading.Cache.CacheType.Memory,
                        HeightRequest = 16,
                        WidthRequest = 16,
                    };
                case ExchangeFieldValueType.Image:
                    return new CachedImage
                    {
                        CacheType = FFImageLoading.Cache.CacheType.Memory
                    };
                // References are shown with templates generated on demand, as a ModelPresenter for
                // one object or a non-selectable CollectionView for many.
                case ExchangeFieldValueType.ObjectReference:
                    return new ModelPresenter
                    {
                        AllowPresentationTemplateGeneration = true
                    };
                case ExchangeFieldValueType.CollectionReference:
                    CollectionView collectionView = new CollectionView
                    {
                        SelectionMode = SelectionMode.None
                    };
                    CollectionViewAttachedProperties.SetAllowPresentationTemplateGeneration(collectionView, true);
                    return collectionView;
                default:
                    return new Label();
            }
        }

        /// <summary>
        /// Value converter for <see cref="ForceReadOnlyProperty"/>.
        /// </summary>
        public static readonly BindableProperty ValueConverterProperty =
            BindableProperty.CreateAttached(nameof(ValueConverter), typeof(IValueConverter), typeof(FieldPresenter), default(IValueConverter));

        /// <summary>
        ///     Gets or sets the value converter to use for custom mapping between the model and view.
        /// </summary>
        /// <remarks><see cref="IValueConverter.Convert" /> is called when an attached <see cref="Xamarin.Forms.BindableProperty" /> is set on the control. <see cref="IValueConverter.ConvertBack" /> is called back when value of that property changes.</remarks> 
        public IValueConverter ValueConverter
        {
            // Stored through a property that was created as attached, so it can also be set on
            // other bindable objects.
            get { return (IValueConverter)GetValue(ValueConverterProperty); }
            set { SetValue(ValueConverterProperty, value); }
        }

        /// <summary>
        /// Makes the field a read only field.
        /// </summary>
        public static readonly BindableProperty ForceReadOnlyProperty =
            BindableProperty.Create(nameof(ForceReadOnly), typeof(bool), typeof(FieldPresenter), null);

        /// <summary>
        ///     Gets or sets a value indicating whether force the field as read only.
        /// </summary>
        public bool ForceReadOnly
        {
            // When true, the read-only control set is used even for a writable field, unless
            // `ShowSameControlWhenReadOnly` is also true.
            get { return (bool)GetValue(ForceReadOnlyProperty); }
            set { SetValue(ForceReadOnlyProperty, value); }
        }

        /// <summary>Value of <see cref="P:ZenreNor.Mobile.Core.XF.Presentation.Controls.FieldPresenter.ShowSameControlWhenReadOnly" /> property.</summary>
        public static readonly BindableProperty ShowSameControlWhenReadOnlyProperty = 
            BindableProperty.Create(nameof(ShowSameControlWhenReadOnly), typeof(bool), typeof(FieldPresenter), null);
        /// <summary>Gets or sets if the field presenter should show the readonly version od readonly fields.</summary>
        public bool ShowSameControlWhenReadOnly
        {
            get
            {
                return (bool)(this.GetValue(FieldPresenter.ShowSameControlWhenReadOnlyProperty));
            }
            set
            {
                this.SetValue(FieldPresenter.ShowSameControlWhenReadOnlyProperty, value);
            }
        }

        /// <summary>
        /// Turns a bool into a horizontal negative margin that cancels the resource
        /// "ValuePresenterPadding". For example, with a left and right padding of 8, true gives
        /// (-8, 0, -8, 0) and false gives a zero thickness.
        /// </summary>
        private class HasMarginConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                var valuePresenterPadding = (Thickness)Xamarin.Forms.Application.Current.Resources["ValuePresenterPadding"];
                return (bool)value ? new Thickness(-valuePresenterPadding.Left, 0, -valuePresenterPadding.Right, 0) : default(Thickness);
            }

            /// <summary>
            /// Conversion is one-way only, so any attempt to convert back throws
            /// NotSupportedException.
            /// </summary>
            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                throw new NotSupportedException();
            }
        }
    }
}
