/*
 * Builds the row templates for a two-column detail list of report fields. The first column is a
 * 150-wide caption label that shows the field's FieldName after mapping it through a caption
 * dictionary. The second column holds the value control that the base class GetControl picks for
 * the field's type. OnSelectTemplate loads the captions from the container the first time it sees
 * a field. It then hands out one cached template for each kind of field (boolean, image,
 * everything else). GetBinding supplies the per-kind value binding that the base class attaches to
 * that control.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.ReportGenerator.Presentation.XF.Attached;
using ZenreNor.Mobile.Modules.ReportGenerator.Presentation.XF.Converters;
using ZenreNor.PlatformServices.Shared.Protocol;
using Xamarin.Forms;
using Label = ZenreNor.Mobile.Core.XF.Presentation.Controls.Label;

namespace ZenreNor.Mobile.Modules.ReportGenerator.Presentation.XF.TemplateSelectors
{
    /// <summary>
    /// A template selector to serve as the template for a report result line in detail.
    /// </summary>
    public class ReportResultDetailsTemplateSelector : ReportResultBaseTemplateSelector
    {
        private readonly Style _captionLabelStyle;
        private DataTemplate _imageDataTemplate;
        private DataTemplate _boolDataTemplate;
        private DataTemplate _defaultDataTemplate;
        private Dictionary<string, string> _captions;

        /// <summary>
        /// Initializes a new instance of <see cref="ReportResultDetailsTemplateSelector"/> class.
        /// </summary>
        public ReportResultDetailsTemplateSelector()
        {
            // If the resource is missing or is not a Style, the caption labels get a null style.
            _captionLabelStyle = Application.Current.Resources.TryGetValue("SubLabelStyle", out object style) ? style as Style : null;
        }

        /// <inheritdoc/>
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if (item is IObjectModelField field)
            {
                // Captions are read only once, so templates built later keep using this first
                // dictionary.
                if (_captions == null)
                    _captions = ReportDisplayInfo.GetCaptions(container);
                return GetTemplate(field);
            }
            // Items that are not fields get no template.
            return null;
        }

        /// <summary>
        /// Each template is built from the first field of its kind and reused for every later field
        /// of that kind.
        /// </summary>
        private DataTemplate GetTemplate(IObjectModelField field)
        {
            switch (field.FieldType)
            {
                case ExchangeFieldValueType.Boolean:
                    if (_boolDataTemplate != null)
                        return _boolDataTemplate;
                    else
                        _boolDataTemplate = GetFieldTemplate(field);
                    return _boolDataTemplate;

                case ExchangeFieldValueType.ImageResId:
                    if (_imageDataTemplate != null)
                        return _imageDataTemplate;
                    else
                        _imageDataTemplate = GetFieldTemplate(field);
                    return _imageDataTemplate;

                default:
                    if (_defaultDataTemplate == null)
                        _defaultDataTemplate = GetFieldTemplate(field);
                    return _defaultDataTemplate;
            }
        }

        private DataTemplate GetFieldTemplate(IObjectModelField field)
        {
            // The factory runs once per row, so each row gets its own grid and controls.
            return new DataTemplate(() =>
            {
                var grid = new Grid { Margin = new Thickness(0, 5, 0, 5) };
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = 150 });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                var label = new Label { Style = _captionLabelStyle };
                // The caption dictionary travels as the converter parameter for the FieldName
                // lookup.
                label.SetBinding(Label.TextProperty, new Binding("FieldName", BindingMode.OneWay, new ReportFieldNameToCaptionConverter(), _captions));
                var control = GetControl(field);
                grid.Children.Add(label, 0, 0);
                grid.Children.Add(control, 1, 0);
                return grid;
            });
        }

        /// <inheritdoc/>
        protected override Binding GetBinding(IObjectModelField field)
        {
            switch (field.FieldType)
            {
                case ExchangeFieldValueType.Boolean:
                    // The boolean Value is turned into an image source for the CachedImage that
                    // the base class creates.
                    return new Binding("Value", converter: new BoolToImageConverter());

                case ExchangeFieldValueType.ImageResId:
                    // Binds the field object itself once, because the base class passes it on to
                    // the image control.
                    return new Binding(".", BindingMode.OneTime);

                default:
                    return new Binding("DisplayValue");
            }
        }
    }
}
