using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;
using Xamarin.Forms;
using CachedImage = ZenreNor.Mobile.Core.XF.Presentation.Controls.CachedImage;
using Label = ZenreNor.Mobile.Core.XF.Presentation.Controls.Label;

namespace ZenreNor.Mobile.Modules.ReportGenerator.Presentation.XF.TemplateSelectors
{
    /// <summary>
    /// Base class to create the template for a report result.
    /// </summary>
    public abstract class ReportResultBaseTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Gets the binding which binds a control to the given field.
        /// </summary>
        /// <param name="field">
        /// The <see cref="IObjectModelField"/> for which the binding is created.
        /// </param>
        /// <returns>
        /// The <see cref="Binding"/> for the <see cref="IObjectModelField"/>.
        /// </returns>
        protected abstract Binding GetBinding(IObjectModelField field);

        /// <summary>
        /// Gets the right control which can be bound to the given field.
        /// </summary>
        /// <param name="field">
        /// The <see cref="IObjectModelField"/> which needs to bind to the control.
        /// </param>
        /// <param name="labelHasToBeBold">
        /// If true then a label should be bold (if the field is a text field).
        /// </param>
        /// <param name="labelNeedsTailTruncation">
        /// If true then a label should have truncation at the end of a label (if the field is a text field).
        /// </param>
        /// <param name="labelisOneliner">
        /// If true then a label should be on one line (if the field is a text field).
        /// </param>
        /// <returns>
        /// The right <see cref="View"/> which can be bound to the <see cref="IObjectModelField"/>.
        /// </returns>
        protected View GetControl(IObjectModelField field, bool labelHasToBeBold = false, bool labelNeedsTailTruncation = false, bool labelisOneliner = false)
        {
            // Only Boolean and ImageResId get image controls; every other field type, including
            // any added later, falls through to a label.
            switch (field.FieldType)
            {
                case ExchangeFieldValueType.Boolean:
                    {
                        // A Boolean field is shown as a small icon, so the binding from GetBinding
                        // must yield an image source rather than a bool.
                        var control = new CachedImage();
                        control.SetBinding(CachedImage.SourceProperty, GetBinding(field));
                        control.WidthRequest = 16;
                        control.HeightRequest = 16;
                        // Start alignment without expansion keeps the 16 by 16 icon at the left of
                        // its cell instead of stretching or centring it.
                        control.HorizontalOptions = new LayoutOptions(LayoutAlignment.Start, false);
                        return control;
                    }

                case ExchangeFieldValueType.ImageResId:
                    return GetCachedImageControl(field);

                default:
                    // The three label flags only take effect here; image and yes/no controls
                    // ignore them.
                    return GetLabelControl(field, labelHasToBeBold, labelNeedsTailTruncation, labelisOneliner);
            }
        }

        private View GetLabelControl(IObjectModelField field, bool labelHasToBeBold, bool labelNeedsTailTruncation, bool labelisOneliner)
        {
            var control = new Label();
            control.SetBinding(Label.TextProperty, GetBinding(field));
            // Each flag is applied independently, so any combination is allowed, and a false flag
            // leaves the control's own default untouched.
            if (labelisOneliner)
                control.MaxLines = 1;
            if (labelHasToBeBold)
                control.FontAttributes = FontAttributes.Bold;
            if (labelNeedsTailTruncation)
                control.LineBreakMode = LineBreakMode.TailTruncation;
            return control;
        }

        private View GetCachedImageControl(IObjectModelField field)
        {
            var control = new CachedImage();
            control.WidthRequest = 16;
            control.HeightRequest = 16;
            control.HorizontalOptions = new LayoutOptions(LayoutAlignment.Start, false);
            // Photo fields are matched by name prefix, so any field whose name starts with
            // "PatientPhotoField" takes this path.
            if (field.FieldName.StartsWith("PatientPhotoField"))
            {
                var binding = GetBinding(field);
                // The converter receives the image control itself as its parameter; a fresh
                // binding is fetched first so the parameter is set on this control's binding only.
                binding.ConverterParameter = control;
                control.SetBinding(CachedImage.SourceProperty, binding);
            }
            else
                control.SetBinding(ZenreNor.Mobile.Core.XF.Presentation.FieldBinders.FieldBinding.FieldProperty, GetBinding(field));
            return control;
        }
    }
}
