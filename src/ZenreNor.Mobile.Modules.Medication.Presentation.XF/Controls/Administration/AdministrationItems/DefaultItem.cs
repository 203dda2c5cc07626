/*
 * Draws one administration item as a rounded, bordered tile showing its time, its dosage text and
 * any icons the item supplies, using colours from ColorStyle. CreateLayout picks the approval
 * colour first and then builds the contents. GetDosageGrid reads that colour, so it must be set
 * before CreateContents runs. Each content block sits over a two-row grid whose lower row carries
 * the approval colour. When CanAddStatus allows it, a status strip is placed left of the content,
 * and EmptyTimeItem overrides both the rule and the strip to show a dose count.
 */
using ZenreNor.Mobile.Modules.Medication.Presentation.XF.Controls.Administration.Base;
using ZenreNor.Mobile.Modules.Medication.Presentation.XF.Controls.Administration.Extensions;
using ZenreNor.Mobile.Modules.Medication.Presentation.XF.Controls.Administration.Styles;
using ZenreNor.Mobile.Modules.Medication.Presentation.XF.Controls.Administration.Utils;
using ZenreNor.Mobile.Modules.Medication.Models;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.Medication.Presentation.XF.Controls.Administration.AdministrationItems
{
    public class DefaultItem : ItemControlBase
    {
        /// <summary>
        /// Set only in CreateLayout and read by every GetDosageGrid call, so all grids built in one
        /// layout pass share this colour.
        /// </summary>
        private Color _ApprovalColor { get; set; }

        protected override void CreateLayout()
        {
            // Same hex as ColorStyle.ApprovedColor; unapproved items get a transparent band so the
            // background shows through.
            if (Item.IsApproved)
            {
                _ApprovalColor = Color.FromHex("#94cf52");
            }
            else
            {
                _ApprovalColor = Color.Transparent;
            }

            // The background is faded for inactive items, but the border comes from
            // ColorStyle.GetBorderColor without that fading.
            BorderCreator.UpdateStyle(this, new BorderStyle
            {
                CornerRadius = 4,
                BackgroundColor = GetBackgroundColor(Item),
                BorderColor = ColorStyle.GetBorderColor(Item),
                BorderThickness = new Thickness(1),
                Content = CreateContents()
            });
        }

        private static Color GetBackgroundColor(AdministrationItem item)
        {
            var color = ColorStyle.GetBackgroundColor(item);
            // Keeps the RGB of the state colour and replaces only its alpha, so an inactive item
            // is drawn at ControlStyle.InactiveOpacity, 0.45.
            return item.IsInactive ? color.WithAlpha(ControlStyle.InactiveOpacity) : color;
        }

        private View CreateContents()
        {
            var grid = GetDosageGrid();
            // Without a status strip, the content block alone fills the tile.
            if (!CanAddStatus())
            {
                return CreateContent();
            }

            // Zero spacing makes the status strip touch the content block. The content block
            // brings its own nested grid.
            var layout = new StackLayout
            {
                Spacing = 0,
                Orientation = StackOrientation.Horizontal
            };
            layout.AddViewIfExists(CreateStatus());
            layout.AddViewIfExists(CreateContent());
            layout.HorizontalOptions = LayoutOptions.Center;
            layout.VerticalOptions = LayoutOptions.CenterAndExpand;
            grid.Children.Add(layout);
            // Spanning both rows puts the layout over the row pair, so the approval-coloured lower
            // row shows as a band behind the bottom half.
            Grid.SetRowSpan(layout, 2);
            return grid;
        }
        
        protected virtual bool CanAddStatus()
        {
            // Any code other than "N", null included, gets a strip.
            return Item.StatusInformationCode != "N";
        }

        protected virtual View CreateStatus()
        {
            // Thickness 1,1,0,1 leaves out the right edge so the strip joins the content block; it
            // has no Content, only a coloured box padded by 3.
            return BorderCreator.FromStyle(new BorderStyle
            {
                BackgroundColor = ColorStyle.GetStatusBackgroundColor(Item),
                BorderColor = ColorStyle.GetBorderColor(Item),
                BorderThickness = new Thickness(1, 1, 0, 1),
                Padding = new Thickness(3)
            });
        }

        private View CreateContent()
        {
            // Each call builds a fresh grid, so with a status strip there are two approval bands:
            // one under the whole tile and one under the content block.
            var grid = GetDosageGrid();
            var layout = new StackLayout
            {
                Spacing = 2,
                Margin = new Thickness(6, 6)
            };
            layout.AddViewIfExists(CreateTime());
            layout.AddViewIfExists(CreateDosage());
            layout.HorizontalOptions = LayoutOptions.Center;
            layout.VerticalOptions = LayoutOptions.CenterAndExpand;
            grid.Children.Add(layout);
            Grid.SetRowSpan(layout, 2);
            return grid;
        }

        private View CreateTime()
        {
            return LabelCreator.FromText(Item.TimeText, new LabelStyle
            {
                BackgroundColor = Color.Transparent,
                VerticalOptions = LayoutOptions.Center,
                Opacity = Item.IsInactive ? ControlStyle.InactiveTextOpacity : ControlStyle.ActiveOpacity
            });
        }

        private View CreateDosage()
        {
            var stackLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal
            };
            stackLayout.AddViewIfExists(LabelCreator.FromText(Item.DosageText, new LabelStyle
            {
                VerticalOptions = LayoutOptions.Center,
                FontSize = 13,
                FontAttributes = FontAttributes.Bold,
                Opacity = Item.IsInactive ? ControlStyle.InactiveTextOpacity : ControlStyle.ActiveOpacity
            }));
            // Icons are tried in this fixed order and appear left to right after the dosage text;
            // AddViewIfExists drops any that come back null.
            stackLayout.AddViewIfExists(IconCreator.FromField(Item["AdhocIcon"], null));
            stackLayout.AddViewIfExists(IconCreator.FromField(Item["ExtraAdministrationIcon"], null));
            stackLayout.AddViewIfExists(IconCreator.FromField(Item["SlaveToHardwareIcon"], null));
            stackLayout.AddViewIfExists(IconCreator.FromField(Item["FixedTimeIcon"], null));
            stackLayout.AddViewIfExists(IconCreator.FromField(Item["StatusIcon"], null));
            stackLayout.AddViewIfExists(IconCreator.FromField(Item["NotAdministeredIcon"], null));
            stackLayout.AddViewIfExists(IconCreator.FromField(Item["NotesIcon"], null));
            stackLayout.AddViewIfExists(IconCreator.FromField(Item["PrescriptionTypeIcon"], null));
            return stackLayout;
        }
        
        private Grid GetDosageGrid()
        {
            // Two equal star rows, each holding a box of height 25: a transparent one on top and
            // an approval-coloured one below.
            var grid = new Grid() { RowSpacing = 0 };
            grid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(1, GridUnitType.Star) });
            grid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(1, GridUnitType.Star) });
            var boxViewAdministered = new BoxView { BackgroundColor = Color.Transparent, HeightRequest = 25 };
            var boxViewApproved = new BoxView { BackgroundColor = _ApprovalColor, HeightRequest = 25 };
            grid.Children.Add(boxViewAdministered,0,0);
            grid.Children.Add(boxViewApproved,0,1);
            return grid;
        }
    }

    public class EmptyTimeItem : DefaultItem
    {
        protected override bool CanAddStatus()
        {
            // A count badge appears only for more than one dose; a DosageCount of 0 or 1 gives no
            // strip.
            return Item.DosageCount > 1;
        }

        protected override View CreateStatus()
        {
            // Shows the count with an "x" suffix. For example, DosageCount 3 renders "3x" in bold
            // white text of size 12.
            return BorderCreator.FromStyle(new BorderStyle
            {
                BackgroundColor = ColorStyle.EmptyTimeStatusBackgroundcolor,
                Content = LabelCreator.FromText($"{Item.DosageCount}x", new LabelStyle
                {
                    ForegroundColor = Color.White,
                    FontAttributes = FontAttributes.Bold,
                    FontSize = 12,
                    VerticalOptions = LayoutOptions.Start
                }),
                Padding = new Thickness(1)
            });
        }
    }
}
