/*
 * Builds one infusion tile for the thermometer control: a bordered grid whose two equal rows hold
 * colored status and approval bars. Over them sits a vertical stack holding an optional status
 * box, the action image, the time label and a bold dosage label. The border background follows
 * whether the item already has an administer action.
 */
using ZenreNor.Mobile.Core.XF.Presentation.FieldBinders;
using ZenreNor.Mobile.Modules.Medication.Models.Infusions;
using ZenreNor.Mobile.Modules.Medication.Models.Infusions.Base;
using ZenreNor.Mobile.Modules.Medication.Presentation.XF.Controls.Administration.Base;
using ZenreNor.Mobile.Modules.Medication.Presentation.XF.Controls.Administration.Styles;
using ZenreNor.Mobile.Modules.Medication.Presentation.XF.Controls.Administration.Utils;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.Medication.Presentation.XF.Controls.Administration.AdministrationItems
{
    /// <summary>
    /// InfusionActionModelItem in thermometer control.
    /// </summary>
    public class InfusionActionModelItem : ItemControlBase
    {
        /// <summary>
        /// Reached through Item.CurrentDosageOnTime. CreateContent binds the tile image from this
        /// model's "Image" field.
        /// </summary>
        private InfusionActionBase ActionModel => Item.CurrentDosageOnTime.InfusionAction;

        /// <summary>
        /// Can be null; CreateLayout treats null as "not yet administered" and picks the prescribe
        /// background.
        /// </summary>
        private AdministerAction AdministerAction => Item.AdministerAction;

        /// <inheritdoc />
        protected override void CreateLayout()
        {
            // When AdministerAction is null the background comes from the item alone via the
            // prescribe color. Otherwise the action also feeds the administer color.
            BorderCreator.UpdateStyle(this, new BorderStyle
            {
                CornerRadius = 4,
                BackgroundColor = AdministerAction == null ? ColorStyle.GetPrescribeActionBackgroundColor(Item) : ColorStyle.GetAdministerActionBackgroundColor(Item, AdministerAction),
                BorderColor = ColorStyle.GetBorderColor(AdministerAction),
                BorderThickness = new Thickness(1),
                Content = CreateContent()
            });
        }

        private View CreateContent()
        {
            Grid grid = GetDosageGrid();
            StackLayout verticalLayout = new StackLayout
            {
                Spacing = 2,
                Orientation = StackOrientation.Vertical,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(6, 6)
            };

            Image actionImage = new Image { HeightRequest = 15 };
            FieldBinding.SetField(actionImage, ActionModel["Image"]);
            // The status box is added only when the code is not "N". It goes in before the image
            // so that it appears at the top of the stack.
            if (Item.StatusInformationCode != "N")
            {
                verticalLayout.Children.Add(CreateStatus());
            }
            verticalLayout.Children.Add(actionImage);
            verticalLayout.Children.Add(LabelCreator.FromText(
                Item.TimeText,
                new LabelStyle
                {
                    VerticalOptions = LayoutOptions.Center
                }));
            verticalLayout.Children.Add(LabelCreator.FromText(
                Item.DosageText,
                new LabelStyle
                {
                    VerticalOptions = LayoutOptions.Center,
                    FontSize = 13,
                    FontAttributes = FontAttributes.Bold
                }));

            grid.Children.Add(verticalLayout);
            // Spanning both rows makes the stack overlay both colored bars. The bars were added to
            // the grid first, so they render beneath it.
            Grid.SetRowSpan(verticalLayout, 2);
            
            return grid;
        }
        
        private View CreateStatus()
        {
            // The status border has no content, so only its color and 3-unit padding show. Its
            // thickness of (1,1,0,1) leaves the left edge without a border line.
            return BorderCreator.FromStyle(new BorderStyle
            {
                BackgroundColor = ColorStyle.GetStatusBackgroundColor(Item),
                BorderColor = ColorStyle.GetBorderColor(AdministerAction),
                BorderThickness = new Thickness(1, 1, 0, 1),
                Padding = new Thickness(3)
            });
        }

        private Grid GetDosageGrid()
        {
            Grid grid = new Grid { RowSpacing = 0 };
            // Two 1-star rows split the grid height evenly between the bars.
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });

            // The top bar is always NoStatusColor, while the bottom bar's color comes from
            // AdministerAction.
            BoxView dosageStatusView = new BoxView { BackgroundColor = ColorStyle.NoStatusColor, HeightRequest = 15 };
            BoxView approvalView = new BoxView { BackgroundColor = ColorStyle.GetApprovalColor(AdministerAction), HeightRequest = 15 };
            
            grid.Children.Add(dosageStatusView, 0, 0);
            grid.Children.Add(approvalView, 0, 1);
            return grid;
        }
    }
}
