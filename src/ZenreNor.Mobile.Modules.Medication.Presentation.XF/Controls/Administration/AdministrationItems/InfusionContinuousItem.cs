/*
 * Draws one infusion as a horizontal timeline covering a 24-hour window that runs from 12 hours
 * before to 12 hours after the moment the control was created. CreateLayout builds a bordered grid
 * with a top bar showing the window's start and end times and an AbsoluteLayout for the timeline.
 * Each time that layout changes size, it is cleared and redrawn in order: the infusion bar, then
 * the administered bar, the action icons (grouped when crowded), the current-rate label and the
 * current-time marker. Every date is turned into an x position from its tick offset from the
 * window start, divided by TickWidth.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Core.XF.Presentation.FieldBinders;
using ZenreNor.Mobile.Modules.Medication.Models.Infusions;
using ZenreNor.Mobile.Modules.Medication.Presentation.XF.Controls.Administration.Styles;
using ZenreNor.Mobile.Modules.Medication.Presentation.XF.Controls.Administration.Utils;
using Xamarin.Forms;
using Label = ZenreNor.Mobile.Core.XF.Presentation.Controls.Label;

namespace ZenreNor.Mobile.Modules.Medication.Presentation.XF.Controls.Administration.AdministrationItems
{
    public class InfusionContinuousItem : Base.ItemControlBase
    {
        /// <summary>
        /// Both window bounds are fixed when the control is constructed and do not move later, even
        /// though _endDateTime can keep following DateTime.Now.
        /// </summary>
        private DateTime _defaultPeriodStartDateTime = DateTime.Now.AddHours(-12);
        private DateTime _defaultPeriodEndDateTime = DateTime.Now.AddHours(12);
        /// <summary>
        /// Cached projection of the infusion's administer actions, filled lazily by
        /// InfusionActionItems.
        /// </summary>
        private IEnumerable<InfusionActionItem> _infusionActionItems;

        private const double _defaultFontSize = 12;
        private const double _timeLineHeight = 50;
        private const double _lineHeight = 20;
        private const double _indicatorWidth = 40;
        private const double _indicatorHeight = 20;
        private const double _indicatorLineWidth = 2;
        private const double _infusionIconWidth = 12;
        private const double _infusionIconHeight = 12;
        private const double _infusionIconSpacing = 1;
        private const double CurrentRateActionHeight = 15;
        private const double _minimumItemGroupLength = 8;
        private const double LineYPosition = 15;
        private const double centerPointOfIcon = 6;
        private const double _infusionItemGroupHeight = 4;

        /// <summary>
        /// Action codes whose most recent occurrence DetermineCurrentRateIndicator uses as the
        /// current rate.
        /// </summary>
        private readonly string[] RateActionTypes = new string[] { "STA", "RCH", "STO", "RES", "REP" };

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Dropping the cache makes the next read project the actions of the new Item's
            // infusion.
            InfusionActionItems = null;
        }

        private Infusion Infusion
        {
            get => Item.Infusion;
        }

        private IEnumerable<InfusionActionItem> InfusionActionItems
        {
            // Stays null when there is no Infusion, and then the drawing of actions is skipped.
            get => _infusionActionItems ?? (_infusionActionItems = Infusion?.AdministerActions.Select(action => action.InfusionActionItem));
            set => _infusionActionItems = value;
        }

        private DateTime _startDateTime
        {
            get => Infusion.StartDateTime;
        }

        private DateTime _endDateTime
        {
            // When DateTimeUtil reports the stop time as empty, the infusion counts as still
            // running and ends at the current time, read again on each access.
            get => DateTimeUtil.IsEmptyDelphiDateTime(Infusion.StopDateTime) ? DateTime.Now : Item.Infusion.StopDateTime;
        }

        private AbsoluteLayout TimeLine { get; set; }

        private double TickWidth
        {
            // The ticks in one day are spread over the layout width, which matches the 24-hour
            // window. At a width of 240, each unit is 3.6e9 ticks (6 minutes), so an event 3 hours
            // after the window start lands at x = 30.
            get => (double)TimeSpan.TicksPerDay / TimeLine.Width;
        }

        protected override void CreateLayout()
        {
            BorderCreator.UpdateStyle(this, new BorderStyle
            {
                CornerRadius = 4,
                BackgroundColor = ColorStyle.DefaultColor,
                BorderColor = ColorStyle.BorderColor,
                BorderThickness = new Thickness(1),
                Content = CreateTimelineGrid()
            });
        }

        private Grid CreateTimelineGrid()
        {
            var timeLineGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = ColorStyle.DefaultColor,
                Padding = new Thickness(0, 0)
            };

            var columnDefinitionSpan = new ColumnDefinition { Width = GridLength.Star };
            timeLineGrid.ColumnDefinitions.Add(columnDefinitionSpan);
            var rowDefinitionNameHeader = new RowDefinition { Height = GridLength.Auto };
            timeLineGrid.RowDefinitions.Add(rowDefinitionNameHeader);
            var rowDefinitionSpan = new RowDefinition { Height = GridLength.Auto }; ;
            timeLineGrid.RowDefinitions.Add(rowDefinitionSpan);
            var rowDefinitionFooter = new RowDefinition { Height = GridLength.Auto }; ;
            timeLineGrid.RowDefinitions.Add(rowDefinitionFooter);

            timeLineGrid.Children.Add(CreateTimeLineTopBar(), 0, 0);
            timeLineGrid.Children.Add(CreateTimeLineLayout(), 0, 1);

            return timeLineGrid;
        }

        private StackLayout CreateTimeLineTopBar()
        {
            var timeLineTopBar = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                BackgroundColor = ColorStyle.TimeLineBarColor,
                Padding = new Thickness(10, 5)
            };

            var startTime = new Label { Text = _defaultPeriodStartDateTime.ToShortTimeString(), HorizontalOptions = LayoutOptions.Start, Opacity = 0.5 };
            timeLineTopBar.Children.Add(startTime);

            var endTime = new Label { Text = _defaultPeriodEndDateTime.ToShortTimeString(), HorizontalOptions = LayoutOptions.EndAndExpand, Opacity = 0.5 };
            timeLineTopBar.Children.Add(endTime);

            return timeLineTopBar;
        }

        private AbsoluteLayout CreateTimeLineLayout()
        {
            var timeLineLayout = new AbsoluteLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = _timeLineHeight
            };
            // The layout is kept so the drawing methods can add children and read its Width. The
            // SizeChanged handler is where all drawing happens.
            TimeLine = timeLineLayout;
            TimeLine.SizeChanged += TimeLineSizeChanged;
            return timeLineLayout;
        }

        private void TimeLineSizeChanged(object sender, EventArgs e)
        {
            // Clearing first stops each resize from stacking a second copy of every element.
            ClearTimeLine();
            DetermineInfusionLine();

            // The infusion bar is drawn even without actions. Every other element reads
            // InfusionActionItems, so they are drawn only when there is at least one action.
            if (InfusionActionItems != null && InfusionActionItems.Any())
            {
                DetermineActionsLine();
                DetermineIcons();
                DetermineCurrentRateIndicator();
                DetermineCurrentTimeIndicator();
            }
        }

        private void ClearTimeLine()
        {
            TimeLine.Children.Clear();
        }

        private void DetermineInfusionLine()
        {
            var startPosition = GetStartPositionOfInfusion();
            // An infusion whose stop time is empty runs to the right edge of the layout.
            // GetEndPositionOfInfusion is not used here, because it would stop the bar at the
            // current time.
            var endPosition = !DateTimeUtil.IsEmptyDelphiDateTime(Infusion.StopDateTime) ? GetEndPositionOfInfusion() : TimeLine.Width;

            var timeLine = new BoxView
            {
                BackgroundColor = ColorStyle.InfusionLineColor,
                CornerRadius = 4
            };
            // Bar at y 15 with height 20. Its width is the end position minus the start position.
            TimeLine.Children.Add(timeLine, new Rectangle(startPosition, LineYPosition, endPosition - startPosition, _lineHeight));
        }

        private void DetermineActionsLine()
        {
            var startPosition = GetStartPositionOfInfusion();
            var endPosition = GetEndPositionOfInfusion();

            var timeLine = new BoxView
            {
                BackgroundColor = ColorStyle.AdministeredColor,
                CornerRadius = 4
            };
            // Added after the infusion bar so it is drawn on top of it. It runs only up to
            // _endDateTime, which is the current time when the stop time is empty.
            TimeLine.Children.Add(timeLine, new Rectangle(startPosition, LineYPosition, endPosition - startPosition, _lineHeight));
        }

        private void DetermineIcons()
        {
            var itemGroups = PositionAndGroupTimeLineItems();

            foreach (var itemGroup in itemGroups)
            {
                // A lone item gets its 12x12 image, placed vertically centred in the bar: 15 + (20
                // - 12) / 2 = 19.
                if (itemGroup.Count == 1)
                {
                    var item = itemGroup.First();
                    var icon = new Image();
                    FieldBinding.SetField(icon, item["Image"]);
                    TimeLine.Children.Add(icon, new Rectangle(item.Position, LineYPosition + (_lineHeight - _infusionIconHeight) / 2, _infusionIconWidth, _infusionIconHeight));
                } else
                {
                    var startItem = itemGroup.First();
                    var lastItem = itemGroup.Last();
                    var dotGridForGroup = CreateDottedLineForItemGroup(itemGroup);
                    // A group is shown as a 4-high dotted strip centred on the bar (15 + 10 - 2 =
                    // 23). It runs from the first item's position to the last item's position plus
                    // 6.
                    TimeLine.Children.Add(dotGridForGroup, new Rectangle(startItem.Position, (LineYPosition + _lineHeight / 2) - (_infusionItemGroupHeight / 2), lastItem.Position - startItem.Position + centerPointOfIcon, _infusionItemGroupHeight));
                }
            }
        }

        public Grid CreateDottedLineForItemGroup(List<InfusionActionItem> itemGroup)
        {
            // One dot for roughly every 3 units of the group's span. A span of 8 gives round(2.67)
            // = 3 dots.
            int margins = (int)Math.Round(((itemGroup.Last().Position - itemGroup.First().Position) / 3));

            var panel = new Grid { ColumnSpacing = _infusionIconSpacing };


            for (var i = 0; i < margins; i++)
            {
                // Columns 1 unit wide with a spacing of 1, so the dots sit 2 units apart starting
                // at the strip's left edge.
                var column = new ColumnDefinition { Width = new GridLength(_infusionIconSpacing, GridUnitType.Absolute) };
                panel.ColumnDefinitions.Add(column);

                var dot = new BoxView
                {
                    BackgroundColor = Color.Black,
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.Start
                };
                Grid.SetColumn(dot, i);
                panel.Children.Add(dot);
            }

            return panel;
        }

        public IEnumerable<List<InfusionActionItem>> PositionAndGroupTimeLineItems()
        {
            // Both bounds are exclusive, so an action exactly at the window start or end is not
            // drawn.
            var _itemsInThisPeriod = InfusionActionItems.Where(item => item.StartDateTime > _defaultPeriodStartDateTime && item.StartDateTime < _defaultPeriodEndDateTime);

            var itemsGroups = new List<List<InfusionActionItem>>();
            InfusionActionItem previousItem = null;
            foreach (var item in _itemsInThisPeriod)
            {
                // Sets Position on every item in the window, including "STO" items, before the
                // skip below. The rate indicator later reads these values, so it relies on this
                // pass having run first.
                item.Position = ElapsedTicksSinceStartOfPeriod(item.StartDateTime) / TickWidth;
                if (item.ActionTypeCode == "STO")
                {
                    // "STO" items get no icon and do not update previousItem.
                    continue;
                }
                else if (item.ActionTypeCode != "STA")
                {
                    // Items with codes other than "STA" are moved left by half an icon width, so
                    // the icon's centre sits at the action time.
                    item.Position -= centerPointOfIcon;
                }

                // An item less than 7 units after the previous kept item joins the last group. The
                // first item always starts a group, so itemsGroups.Last() has something to return.
                // For example, items at 100 and 104 are grouped.
                if (previousItem != null && item.Position - previousItem.Position < 7)
                {
                    var itemsGroup = itemsGroups.Last();

                    itemsGroup.Add(item);
                    if (itemsGroup.Last().Position - itemsGroup.First().Position < _minimumItemGroupLength)
                    {
                        // A group is stretched to at least 8 units by moving its newest item. In
                        // the example, 104 becomes 108, and a following item at 113 still joins
                        // because 113 - 108 = 5.
                        itemsGroup.Last().Position = itemsGroup.First().Position + _minimumItemGroupLength;
                    }
                }
                else
                {
                    itemsGroups.Add(new List<InfusionActionItem> { item });
                }
                previousItem = item;
            }

            return itemsGroups;
        }

        private void DetermineCurrentTimeIndicator()
        {
            var stopActionExists = InfusionActionItems.Any(Item => Item.ActionTypeCode == "STO");
            // The marker is drawn only when the end time is strictly inside the window, the
            // infusion is started and no "STO" action exists.
            if (!IsDateTimeInPeriod(_endDateTime) || !Infusion.IsStarted || stopActionExists)
            {
                return;
            }

            var endTimeIndicatorPosition = GetEndPositionOfInfusion();
            var labelCurrentTimePosition = endTimeIndicatorPosition;

            var endIndicator = new BoxView
            {
                BackgroundColor = Color.Red
            };

            var endLabel = new Label { FontSize = _defaultFontSize, TextColor = Color.White, FontAttributes = FontAttributes.Bold, HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center, Text = _endDateTime.ToString("HH:mm") };

            var endLabelFrame = new Frame { BackgroundColor = Color.Red, CornerRadius = 0, Padding = new Thickness(0, 0), Content = endLabel };

            // The label is pushed in by half its width when its centre is within 20 of either
            // edge. With a width of 300 and an end at 295, the centre becomes 275 and the frame
            // spans 254 to 294.
            if (labelCurrentTimePosition > TimeLine.Width - (_indicatorWidth / 2))
            {
                labelCurrentTimePosition -= (_indicatorWidth / 2);
            }

            if (labelCurrentTimePosition < (_indicatorWidth / 2))
            {
                labelCurrentTimePosition += (_indicatorWidth / 2);
            }

            TimeLine.Children.Add(endIndicator, new Rectangle(endTimeIndicatorPosition - (_indicatorLineWidth / 2), -14, _indicatorLineWidth, _indicatorHeight * 1.45));
            // The label frame sits at y = -20 - 10 - 1 = -31, above the line, and is centred on
            // the adjusted position.
            TimeLine.Children.Add(endLabelFrame, new Rectangle(labelCurrentTimePosition - (_indicatorWidth / 2) - 1, -_indicatorHeight - (_indicatorHeight / 2) - 1, _indicatorWidth, _indicatorHeight));
        }

        /// <summary>
        /// Starts before the window clamp to x 0. There is no clamp at the right edge.
        /// </summary>
        private double GetStartPositionOfInfusion() => _startDateTime < _defaultPeriodStartDateTime ? 0 : ElapsedTicksSinceStartOfPeriod(_startDateTime) / TickWidth;

        /// <summary>
        /// Ends after the window clamp to the layout width. An end before the window start gives a
        /// negative position.
        /// </summary>
        private double GetEndPositionOfInfusion() => _endDateTime > _defaultPeriodEndDateTime ? TimeLine.Width : ElapsedTicksSinceStartOfPeriod(_endDateTime) / TickWidth;

        private void DetermineCurrentRateIndicator()
        {
            // The last matching action in sequence order.
            var rateAction = InfusionActionItems.LastOrDefault(item => RateActionTypes.Contains(item.ActionTypeCode));

            // Unlike IsDateTimeInPeriod, this check lets an end time exactly on a window bound
            // through.
            if (rateAction == null || _endDateTime < _defaultPeriodStartDateTime || _endDateTime > _defaultPeriodEndDateTime)
            {
                return;
            }

            var stackPanel = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 2,
                IsClippedToBounds = false
            };

            var value = rateAction["Description"].DisplayValue;
            // For a "STO" rate action, the action's image is shown and the text is the item's
            // dosage text instead of the action description.
            if (rateAction.ActionTypeCode == "STO") // Add icon
            {
                var icon = new Image { VerticalOptions = LayoutOptions.Center };
                FieldBinding.SetField(icon, rateAction["Image"]);
                stackPanel.Children.Add(icon);

                value = Item.DosageText;
            }

            var label = new Label { VerticalOptions = LayoutOptions.Center, VerticalTextAlignment = TextAlignment.Center, FontSize = 12, FontAttributes = FontAttributes.Bold, Text = value };
            stackPanel.Children.Add(label);

            var currentRateIndicatorPosition = GetCurrentRateIndicatorPostion();

            // The width flag makes the width of 1 mean the full layout width. The row is placed at
            // y 7.5 + 10 = 17.5 with height 15.
            TimeLine.Children.Add(stackPanel, new Rectangle(currentRateIndicatorPosition, (CurrentRateActionHeight / 2) + (_lineHeight / 2), 1, CurrentRateActionHeight), AbsoluteLayoutFlags.WidthProportional);
        }

        private double GetCurrentRateIndicatorPostion()
        {
            var marginFromInfusionLine = 2;
            if (_endDateTime > _defaultPeriodEndDateTime || _endDateTime < _defaultPeriodStartDateTime)
            {
                return 0;
            }

            var endOfInfusion = GetEndPositionOfInfusion();
            // Uses the Position values set during DetermineIcons' grouping pass. The icon width is
            // added so the label clears the last icon.
            var endOfLastAdministerAction = InfusionActionItems.Last(item => item.ActionTypeCode != "STO").Position + _infusionIconWidth;

            if (endOfInfusion < endOfLastAdministerAction)
            {
                return endOfLastAdministerAction + marginFromInfusionLine;
            }

            // The label starts 2 units after whichever is further right: the end of the
            // administered bar or the last icon.
            return endOfInfusion + marginFromInfusionLine;
        }

        private long ElapsedTicksSinceStartOfPeriod(DateTime dateTime)
        {
            var periodStart = _defaultPeriodStartDateTime.Ticks;
            // Negative for times before the window start.
            return dateTime.Ticks - periodStart;
        }

        /// <summary>
        /// Exclusive at both bounds.
        /// </summary>
        private bool IsDateTimeInPeriod(DateTime dateTime) => (dateTime.Ticks > _defaultPeriodStartDateTime.Ticks && dateTime.Ticks < _defaultPeriodEndDateTime.Ticks);
    }
}
