/*
 * Builds one data template for report result cells from the first ObjectModel item it is asked
 * about, and returns that same template for every later ObjectModel item. OnSelectTemplate reads
 * the captions and two display flags from the container's ReportDisplayInfo attached properties
 * and keeps them in fields. CreateReportResultTemplate uses those fields to lay out a two-column
 * grid of caption and value rows inside a CommandView. The CommandView's secondary item is either
 * an info button or a non-interactive indicator image. The info button navigates to the detail
 * view, passing on the same captions and flags. GetBinding maps each field to a binding path keyed
 * by its field name.
 */
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Images;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.ReportGenerator.Presentation.XF.Attached;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Modules.ReportGenerator.Presentation.XF.Converters;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Label = ZenreNor.Mobile.Core.XF.Presentation.Controls.Label;

namespace ZenreNor.Mobile.Modules.ReportGenerator.Presentation.XF.TemplateSelectors
{
    /// <summary>
    /// Selecteerder voor het datasjabloon geschikt voor een rapportresultaat.
    /// </summary>
    /// <seealso cref="ReportResultBaseTemplateSelector" />
    public class ReportResultTemplateSelector : ReportResultBaseTemplateSelector
    {
        #region Private fields
        /// <summary>
        /// Stays null until a call finds captions on the container; until then, OnSelectTemplate
        /// returns null for ObjectModel items too.
        /// </summary>
        private DataTemplate _dataTemplate;
        private const int _maxRows = 5;

        /// <summary>
        /// Het maximale aantal velden dat per resultaat getoond zal worden voor de normale rapporten.
        /// <remarks>Het aantal is beperkt om het scrollgedrag op het rapportscherm een goede gebruikerservaring te bieden.</remarks>
        /// </summary>
        private const int _maxRowsForNormalReports = 5;

        /// <summary>
        /// Het maximale aantal velden dat per resultaat getoond zal worden voor het patientselectie-rapport.
        /// <remarks>Het aantal is beperkt om het scrollgedrag op het rapportscherm een goede gebruikerservaring te bieden.</remarks>
        /// </summary>
        private const int _maxRowsForPatientSelection = 6;

        /// <summary>
        /// These three are copied from the container only when the template is built.
        /// CreateGridRows, CreateSecondaryItemView and NavigateToDetails all read these copies, so
        /// later changes to the attached properties have no effect.
        /// </summary>
        private bool _isPatientSelection;
        private Dictionary<string, string> _captions;
        private bool _showReadOnlyPage = false;
        /// <summary>
        /// The styles are looked up once, when the selector is created; a missing resource key
        /// leaves the style null.
        /// </summary>
        private readonly Style _mainGridStyle;
        private readonly Style _captionLabelStyle;
        private readonly Style _titleLabelStyle;
        private readonly Style _infoButtonStyle;
        #endregion

        #region Constructor
        /// <summary>
        /// Initialiseert een nieuwe instantie van de <see cref="ReportResultTemplateSelector"/> klasse.
        /// </summary>
        public ReportResultTemplateSelector()
        {
            _mainGridStyle = Application.Current.Resources.TryGetValue("BaseViewCellTightGridStyle", out object mainGridStyle) ? (Style)mainGridStyle : null;
            _captionLabelStyle = Application.Current.Resources.TryGetValue("SubLabelStyle", out object captionLabelStyle) ? (Style)captionLabelStyle : null;
            _titleLabelStyle = Application.Current.Resources.TryGetValue("TitleAltLabelStyle", out object titleLabelStyle) ? (Style)titleLabelStyle : null;
            _infoButtonStyle = Application.Current.Resources.TryGetValue("InfoButtonStyle", out object infoButtonStyle) ? (Style)infoButtonStyle : null;
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Selecteert de datasjabloon voor een item.
        /// </summary>
        /// <param name = "item"> Het item waarvoor de datasjabloon wordt geselecteerd. </param>
        /// <param name = "container"> Het element dat de datasjabloon weergeeft. </param>
        /// <returns> Datasjabloon voor het item. </returns>
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // Any item that is not an ObjectModel gets no template.
            if (item is ObjectModel objectModel)
            {
                if (_dataTemplate == null)
                {
                    _captions = ReportDisplayInfo.GetCaptions(container);
                    _isPatientSelection = ReportDisplayInfo.GetIsPatientSelection(container);
                    _showReadOnlyPage = ReportDisplayInfo.GetShowReadOnlyPage(container);
                    // Without captions nothing is cached, so the attached properties are read
                    // again when the next item is selected.
                    if (_captions != null)
                    {
                        _dataTemplate = CreateReportResultTemplate(objectModel, _captions);
                    }
                }
                return _dataTemplate;
            }
            return null;
        }
        #endregion

        #region Private methods
        private DataTemplate CreateReportResultTemplate(ObjectModel model, Dictionary<string, string> captions)
        {
            // The factory runs once for each cell created from this template, but it always lays
            // out the fields of the model captured here. Each cell still shows its own item's
            // values through bindings keyed by field name.
            DataTemplate template = new DataTemplate(() =>
            {
                IEnumerable<IObjectModelField> availableFields = model.GetAvailableFields(false);
                // A patient photo is an image-reference field whose name starts with
                // PatientPhotoField; only the first match is used.
                IObjectModelField patientPhotoField = availableFields.FirstOrDefault(field => field.FieldType == ExchangeFieldValueType.ImageReference && field.FieldName.StartsWith("PatientPhotoField"));

                bool isPatientMODAnnotationReportWithPatientPhotoField = patientPhotoField != null;
                int numberOfNormalFields = availableFields.Where(field => field.FieldType != ExchangeFieldValueType.DataSetTime &&
                                                                          field.FieldType != ExchangeFieldValueType.Image).Count();

                // A model with a photo field gets 6 rows and any other model gets 5. When there
                // are fewer qualifying fields, the remaining Auto rows stay empty.
                int numberOfRowsToDisplay = isPatientMODAnnotationReportWithPatientPhotoField ?
                                                                                   _maxRowsForPatientSelection :
                                                                                   _maxRowsForNormalReports;
                Grid mainGrid = CreateMainGrid();
                Grid grid = CreateGrid(numberOfRowsToDisplay);
                CreateGridRows(grid, captions, availableFields, patientPhotoField, numberOfRowsToDisplay);
                // The field grid fills the single star-sized cell of the styled outer grid.
                mainGrid.Children.Add(grid, 0, 0);

                CommandView commandView = new CommandView
                {
                    SecondaryItem = CreateSecondaryItemView()
                };
                commandView.Content = mainGrid;
                return commandView;
            });
            return template;
        }

        private View CreateSecondaryItemView()
        {
            // In patient selection each result gets an info button that opens its details; other
            // reports get an arrow image instead.
            return _isPatientSelection ? (View)CreateDetailPageButton() : GetCommandIndicator();
        }

        private Grid CreateMainGrid()
        {
            Grid mainGrid = new Grid();

            mainGrid.ColumnDefinitions.Add(new ColumnDefinition
            {
                Width = GridLength.Star
            });

            mainGrid.RowDefinitions.Add(new RowDefinition
            {
                Height = GridLength.Star
            });

            mainGrid.Style = _mainGridStyle;
            return mainGrid;
        }

        private Image GetCommandIndicator()
        {
            // InputTransparent lets taps on the image pass through to the cell.
            Image indicator = new Image()
            {
                InputTransparent = true,
                HeightRequest = 13,
                WidthRequest = 30,
                Aspect = Aspect.AspectFit,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(10, 0, 0, 0)
            };

            indicator.Source = GetImageSourceFromResource("SingleIndicatorImageSource");
            return indicator;
        }

        private ImageSource GetImageSourceFromResource(string resourceKey)
        {
            object obj = Application.Current.Resources[resourceKey];

            if (obj != null)
            {
                OnPlatform<ImageSource> imageSource = (OnPlatform<ImageSource>)obj;
                // Only a platform entry that lists the current Device.RuntimePlatform is used;
                // Single throws if more than one entry lists it.
                if (imageSource.Platforms.Any(x => x.Platform.Any(y => y == Device.RuntimePlatform)))
                {
                    // The entry's value is cast to string and converted implicitly to an
                    // ImageSource.
                    return (string)imageSource.Platforms.Single(x => x.Platform.Any(y => y == Device.RuntimePlatform)).Value;
                }
            }

            // With no matching entry, a file source with an empty path is returned, not null.
            return ImageSource.FromFile(string.Empty);
        }

        private Grid CreateGrid(int numberOfFields)
        {
            Grid grid = new Grid { Margin = new Thickness(0, 0, 0, 0) };
            // The caption column is fixed at 150 units, the value column takes the rest, and each
            // row takes the height of its content.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = 150 });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            for (int i = 0; i < numberOfFields; i++)
            {
                RowDefinition rowDefinition = new RowDefinition();
                rowDefinition.Height = GridLength.Auto;
                grid.RowDefinitions.Add(rowDefinition);
            }
            return grid;
        }

        private Grid SetupImageTitleHeader(IObjectModelField patientPhotoField, IObjectModelField titleField)
        {
            // With a photo, the photo sits in the auto-width first column at 28 by 32 with a
            // 10-unit right margin, and the title fills the star column. Without a photo, the
            // title goes into the auto-width first column.
            bool containsImage = patientPhotoField != null;
            Grid headerGrid = CreateHeaderGrid();

            View titleView = GetControl(titleField, false, false, true);
            titleView.Style = _titleLabelStyle;

            titleView.VerticalOptions = LayoutOptions.Center;
            if (containsImage)
            {
                View imageView = GetControl(patientPhotoField, false, false, false);
                imageView.WidthRequest = 28;
                imageView.HeightRequest = 32;
                imageView.Margin = new Thickness(0, 0, 10, 0);

                headerGrid.Children.Add(imageView, 0, 0);
                headerGrid.Children.Add(titleView, 1, 0);
            }
            else
            {
                headerGrid.Children.Add(titleView, 0, 0);
            }
            return headerGrid;
        }

        private Grid CreateHeaderGrid()
        {
            Grid headerGrid = new Grid
            {
                ColumnSpacing = 0
            };
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition
            {
                Width = GridLength.Auto
            });

            headerGrid.ColumnDefinitions.Add(new ColumnDefinition
            {
                Width = GridLength.Star
            });

            return headerGrid;
        }

        /// <summary>
        /// Only fields whose names start with "Field" and whose type is neither DataSetTime nor
        /// Image take a row, and currentRow counts only those fields. For example, with fields
        /// Field1, PatientPhotoField1 and Field2, Field1 fills row 0 and Field2 fills row 1; the
        /// photo field can only appear in the header.
        /// </summary>
        private void CreateGridRows(Grid grid, Dictionary<string, string> captions, IEnumerable<IObjectModelField> fields, IObjectModelField patientPhotoField, int numberOfRowsToDisplay)
        {
            int currentRow = 0;

            foreach (IObjectModelField field in fields)
            {
                // Once the row limit is reached, all remaining fields are skipped.
                if (currentRow >= numberOfRowsToDisplay)
                {
                    break;
                }

                if (field.FieldName.StartsWith("Field") && field.FieldType != ExchangeFieldValueType.DataSetTime &&
                    field.FieldType != ExchangeFieldValueType.Image)
                {
                    // In patient selection the first qualifying field becomes a header that spans
                    // both columns, with the photo beside it when there is one.
                    if (currentRow == 0 && _isPatientSelection)
                    {
                        Grid headerGrid = SetupImageTitleHeader(patientPhotoField, field);

                        grid.Children.Add(headerGrid, 0, currentRow);
                        Grid.SetColumnSpan(headerGrid, 2);
                    }
                    else
                    {
                        // Outside the header case, a field with no entry in captions gets an empty
                        // caption, and the caption in row 0 is bold.
                        Label labelCaption = new Label
                        {
                            Text = captions.TryGetValue(field.FieldName, out string result) ? result : "",
                            Style = _captionLabelStyle,
                            FontAttributes = (currentRow == 0) ? FontAttributes.Bold : FontAttributes.None
                        };

                        View labelValue = GetControl(field, currentRow == 0, true, true);
                        grid.Children.Add(labelCaption, 0, currentRow);
                        grid.Children.Add(labelValue, 1, currentRow);
                    }

                    currentRow++;
                }
            }
        }

        private ZenreNor.Mobile.Core.XF.Presentation.Controls.Button CreateDetailPageButton()
        {
            // The command receives the button's CommandParameter and casts it to ObjectModel.
            var selectCommand = new AsyncCommand(async selectedResult => await NavigateToDetails((ObjectModel)selectedResult));
            Core.XF.Presentation.Controls.Button detailPageButton = new Core.XF.Presentation.Controls.Button
            {
                Command = selectCommand,
                VerticalOptions = new LayoutOptions(LayoutAlignment.Center, false),
                Style = _infoButtonStyle,
                Padding = 0
            };
            // The "." path binds the parameter to the cell's binding context, which is the result
            // item the cell shows.
            detailPageButton.SetBinding(Xamarin.Forms.Button.CommandParameterProperty, new Binding("."));

            return detailPageButton;
        }
        private async Task NavigateToDetails(ObjectModel selectedResult)
        {
            // The captions and flags captured when the template was built go along to the detail
            // route.
            var actionLink = ActionLinkFactory.Create("ReportGenerator/ShowReportDetailView", selectedResult, _captions, _isPatientSelection, _showReadOnlyPage);
            await actionLink.ExecuteAsync();
        }

        /// <summary>
        /// Geeft de binding voor het <paramref name="field"/> terug.
        /// Booleaanse velden worden als afbeelding getoond, het patientfotoveld via de fotoconverter,
        /// overige velden via hun weergavewaarde.
        /// </summary>
        /// <param name="field">Het veld waarvoor de binding wordt gemaakt.</param>
        /// <returns>De binding voor het veld.</returns>
        protected override Binding GetBinding(IObjectModelField field)
        {
            switch (field.FieldType)
            {
                case ExchangeFieldValueType.BooleanType:
                    // The "[name]" path indexes the binding context by field name. The field's
                    // Value must be a bool, because BoolToImageConverter casts it to choose
                    // between the TrueImageSource and FalseImageSource resources.
                    return new Binding($"[{field.FieldName}].Value", converter: new BoolToImageConverter());

                case ExchangeFieldValueType.ImageReference:
                    if (field.FieldName.StartsWith("PatientPhotoField"))
                    {
                        // This binds the field object itself, not its value, so that the converter
                        // receives an IImageObjectModelField; OneTime evaluates the binding only
                        // once per binding context.
                        return new Binding($"[{field.FieldName}]",
                                            BindingMode.OneTime,
                                            converter: new ReportPatientPhotoImageFieldToImageSourceConverter());
                    }
                    return new Binding($"[{field.FieldName}]", BindingMode.OneTime);

                default:
                    // Every other field type shows its DisplayValue.
                    return new Binding($"[{field.FieldName}].DisplayValue");
            }
        }

        #endregion
    }
}
