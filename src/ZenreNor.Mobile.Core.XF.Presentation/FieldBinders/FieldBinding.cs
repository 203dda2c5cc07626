/*
 * Attached properties that tie a control to an IObjectModelField by choosing a binder from the
 * control's type. Setting Field triggers OnFieldChanged. That removes any old binding, then either
 * shows a "field not found" error for an empty field or applies the binding with the attached
 * ValueConverter. Setting ShowError to false asks the binder to remove the error message it
 * previously showed. Binders are created fresh on each call, so no binder state carries over from
 * applying a binding to removing it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Core.XF.Presentation.Controls.Internal;
using ZenreNor.PlatformServices.Shared.Protocol;
using Xamarin.Forms;
using ContentPresenter = Xamarin.Forms.ContentPresenter;
using DatePicker = Xamarin.Forms.DatePicker;
using Editor = Xamarin.Forms.Editor;
using Entry = Xamarin.Forms.Entry;
using Label = Xamarin.Forms.Label;
using SearchBar = Xamarin.Forms.SearchBar;
using Switch = Xamarin.Forms.Switch;

// ReSharper disable once CheckNamespace
namespace ZenreNor.Mobile.Core.XF.Presentation.FieldBinders
{
    /// <summary>
    /// Provides attributed properties that allow binding a control to a corresponding <see cref="IObjectModelField" />.
    /// </summary>
    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once RedundantNameQualifier
    public class FieldBinding
    {
        /// <summary>
        /// Maps control types to binder types. The lookup matches by assignability, so a subclass
        /// of a listed control also finds a binder.
        /// </summary>
        private static readonly Dictionary<Type, Type> _mapTypeOnFieldBinder;

        /// <summary>
        /// Gets or sets a value indicating if an error message should be shown if the bound field does not exist.
        /// </summary>
        public static readonly BindableProperty ShowErrorProperty;

        /// <summary>
        /// Gets or sets the bound field.
        /// </summary>
        public static readonly BindableProperty FieldProperty;
        /// <summary>
        /// Gets the value converter to use when binding to the value property.
        /// </summary>
        public static readonly BindableProperty ValueConverterProperty;

        /// <summary>
        /// Looked up on each access, so the service locator must be able to resolve
        /// IResourceService whenever an error message is built.
        /// </summary>
        private static IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();

        static FieldBinding()
        {
            // ShowError defaults to true, so missing fields show an error unless turned off.
            // ValueConverter has no change handler and is read only when a field binding is
            // applied, so it must be set before Field to take effect.
            ShowErrorProperty = BindableProperty.CreateAttached("GetShowError", typeof(bool), typeof(FieldBinding), true, BindingMode.TwoWay, propertyChanged: OnShowErrorChanged);
            FieldProperty = BindableProperty.CreateAttached("Field", typeof(IObjectModelField), typeof(FieldBinding), null, BindingMode.TwoWay, propertyChanged: OnFieldChanged);
            ValueConverterProperty = BindableProperty.CreateAttached("ValueConverter", typeof(IValueConverter), typeof(FieldBinding), null, BindingMode.OneWay);

            // Only controls assignable to one of these key types get a binder; for any other
            // control, setting Field has no effect.
            _mapTypeOnFieldBinder = new Dictionary<Type, Type>
            {
                //Controls
                { typeof(EmptyDatePicker), typeof(EmptyDatePickerBinder) },
                { typeof(EmptyTimePicker), typeof(EmptyTimePickerBinder) },
                { typeof(EmptyDateTimeView), typeof(EmptyDateTimeViewBinder) },
                { typeof(Label), typeof(LabelBinder) },
                { typeof(NumericEntry), typeof(NumericEntryBinder) },
                { typeof(Entry), typeof(EntryBinder) },
                { typeof(Image), typeof(ImageBinder) },
                { typeof(CachedImage), typeof(CachedImageBinder) },
                { typeof(DatePicker), typeof(DatePickerBinder) },
                { typeof(DateTimeView), typeof(DateTimeViewBinder) },
                { typeof(DateView), typeof(DateViewBinder) },
                { typeof(Editor), typeof(EditorBinder) },
                { typeof(CollectionView), typeof(CollectionViewBinder) },
                { typeof(Xamarin.Forms.Picker), typeof(PickerBinder) },
                { typeof(ProgressBar), typeof(ProgressBarBinder) },
                { typeof(SearchBar), typeof(SearchBarBinder) },
                { typeof(Stepper), typeof(StepperBinder) },
                { typeof(Switch), typeof(SwitchBinder) },
                { typeof(TimePicker), typeof(TimePickerBinder) },
                { typeof(TimeView), typeof(TimeViewBinder) },
                { typeof(Span), typeof(SpanBinder) },
                { typeof(ModelPresenter), typeof(ModelPresenterBinder) },
                { typeof(ContentPresenter), typeof(ContentPresenterBinder) },
                { typeof(PickerView), typeof(PickerViewBinder) }
            };
        }

        /// <summary>
        /// Runs after Field changes. An old field is unbound first, so the control never carries
        /// two bindings. When the control type has no binder, the method returns early and does
        /// nothing else.
        /// </summary>
        private static void ApplyBinder(BindableObject obj, object oldValue, object newValue)
        {
            var fieldBinder = GetFieldBinder(obj.GetType());

            if (fieldBinder == null)
                return;

            if (oldValue is IObjectModelField)
            {
                fieldBinder.RemoveFieldBinding(obj);
            }

            // An empty field with ShowError true shows the formatted message. With ShowError
            // false, an empty field is ignored and the control keeps its removed state.
            if (newValue is EmptyObjectModelField && GetShowError(obj))
            {
                var emptyField = (EmptyObjectModelField) newValue;

                var error = GetError(emptyField.FieldName);

                fieldBinder.ShowError(obj, error);
            }
            else if (newValue is IObjectModelField field && !(field is EmptyObjectModelField))
            {
                var valueConverter = GetValueConverter(obj);

                fieldBinder.ApplyFieldBinding(obj, field, valueConverter);
            }
        }

        /// <summary>
        /// Returns the binder for the first map entry whose key type is assignable from
        /// controlType. For example, a subclass of Label matches the Label entry and gets a
        /// LabelBinder.
        /// </summary>
        private static IFieldBinder GetFieldBinder(Type controlType)
        {
            var binderType = _mapTypeOnFieldBinder.FirstOrDefault(kvp => kvp.Key.IsAssignableFrom(controlType)).Value;

            if (binderType == null)
                return null;

            // A new instance is created on every call, so each Apply, Remove and RemoveError call
            // uses a separate binder object.
            return (IFieldBinder) Activator.CreateInstance(binderType);
        }

        // ReSharper disable once MemberCanBePrivate.Global
        public static bool GetShowError(BindableObject bindable) => (bool)bindable.GetValue(ShowErrorProperty);
        // ReSharper disable once MemberCanBePrivate.Global
        public static void SetShowError(BindableObject bindable, bool value) => bindable.SetValue(ShowErrorProperty, value);

        /// <summary>
        /// Turning ShowError off rebuilds the same message from the current field's name. The
        /// binder can then compare it with what ShowError displayed. Turning it on does not
        /// redisplay an error.
        /// </summary>
        public static void OnShowErrorChanged(BindableObject bindable, object oldValue, object newValue)
        {
            SetShowError(bindable, (bool)newValue);

            if (!(bool)newValue)
            {
                // With no field set, or a field without a name, there is no message to match, so
                // nothing is removed.
                var fieldName = GetField(bindable)?.FieldName;
                if (fieldName == null)
                    return;

                var error = GetError(fieldName);

                var fieldBinder = GetFieldBinder(bindable.GetType());
                fieldBinder?.RemoveError(bindable, error);
            }
        }

        // ReSharper disable once MemberCanBePrivate.Global
        public static IObjectModelField GetField(BindableObject obj) => (IObjectModelField)obj.GetValue(FieldProperty);
        // ReSharper disable once MemberCanBePrivate.Global
        public static void SetField(BindableObject obj, IObjectModelField value) => obj.SetValue(FieldProperty, value);

        /// <summary>
        /// The binder runs first, using the old value, before the Field property is written again
        /// with the new field.
        /// </summary>
        public static void OnFieldChanged(BindableObject obj, object oldValue, object newValue)
        {
            ApplyBinder(obj, oldValue, newValue);

            SetField(obj, newValue as IObjectModelField);
        }

        // ReSharper disable once MemberCanBePrivate.Global
        public static IValueConverter GetValueConverter(BindableObject obj) => (IValueConverter)obj.GetValue(ValueConverterProperty);
        // ReSharper disable once UnusedMember.Global
        public static void SetValueConverter(BindableObject obj, IValueConverter value) => obj.SetValue(ValueConverterProperty, value);

        /// <summary>
        /// The "FieldNotFound" resource from the "Errors" group is used as a format string with the
        /// field name as its first argument. For example, a field named Amount gives that message
        /// with Amount filled in.
        /// </summary>
        private static string GetError(string fieldName) => string.Format(ResourceService.GetResource("Errors", "FieldNotFound"), fieldName);
    }
}
