using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.Mobile.Modules.Workflow.Repositories;
using ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Workflow.Models
{
    /// <summary>
    /// DataWrapper around the simple definitions which sets the product required groups within the model 
    /// to the corresponding views
    /// </summary>
    public class SimpleOrderItemWrapper : Notifier, ISimpleOrderItemWrapper, ICloneable
    {
        /// <summary>
        /// Display type "T" asks for both date and time, "D" for date only; any other value asks
        /// for neither.
        /// </summary>
        private const string ConfigDisplayTypeDateTime = "T";
        private const string ConfigDisplayTypeDate = "D";

        private string _description;
        public bool _hasCallsToSetRecurrencePattern;
        private IRecurrencePatternDefinition _selectedRecurrencePattern;
        public HiXObjectReference _orderId;
        private string _freeText;
        private DateTime? _startDate;
        private TimeSpan? _startTime;
        private bool _isChecked;
        /// <summary>
        /// While true, changes made during setup do not tick the item through the click callback.
        /// </summary>
        private bool _isInitializing;

        /// <summary>
        /// Messaging service that can display information to the user on the device.
        /// </summary>
        private IMessagingService MessagingService => ServiceLocator.Default.GetService<IMessagingService>();

        /// <summary>
        /// Resource service that provides localized texts.
        /// </summary>
        private IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();

        /// <summary>
        /// The simple definition wrapped by this item.
        /// </summary>
        public ISimpleDefinition SimpleDefinition { get; }

        /// <summary>
        /// Description of the order that will be made.
        /// Can be filtered or free text.
        /// </summary>
        public string Description
        {
            get => _description;
            set
            {
                _description = value;
                RaisePropertyChanged(nameof(Description));
            }
        }

        /// <summary>
        /// Whether the order definition have a free description.
        /// </summary>
        public bool HasFreeDescription
        {
            get { return SimpleDefinition.OrderDefinition.HasFreeDescription; }
        }

        /// <summary>
        /// Gets or sets whether there's a start date should be filled in per defined workflow. 
        /// </summary>
        public bool UseDate
        {
            get
            {
                // Date input requires both permission to set the pattern and a group display type
                // of date or date-time.
                return HasCallsToSetRecurrencePattern &&
                    (SimpleDefinition.Group.DisplayType == ConfigDisplayTypeDate ||
                     SimpleDefinition.Group.DisplayType == ConfigDisplayTypeDateTime);
            }
        }

        /// <summary>
        /// Just like StartDate, StartTime should be filled in per definion. 
        /// </summary>
        public bool UseTime
        {
            get
            {
                return HasCallsToSetRecurrencePattern &&
                    SimpleDefinition.Group.DisplayType == ConfigDisplayTypeDateTime;
            }
        }

        /// <summary>
        /// Gets or sets whether a recurrence pattern can be selected
        /// </summary>
        public bool CanSetRecurrencePattern
        {
            get
            {
                // A pattern can only be chosen when the order definition starts its recurrence
                // automatically.
                return HasCallsToSetRecurrencePattern && SimpleDefinition.OrderDefinition.AutoStartRecurrence;
            }
        }

        /// <summary>
        /// Specifies whether or not the advanced settings button should be visible.
        /// </summary>
        public bool HasAdvancedSettings => UseDate || UseTime || CanSetRecurrencePattern;

        /// <summary>
        /// Specifies whether or not this view is allowed to modify the start date, start time and recurrence pattern.
        /// </summary>
        public bool HasCallsToSetRecurrencePattern { get; internal set; }

        /// <summary>
        /// Containing a list of recurrence patterns which is defined in HiX database.
        /// </summary>
        public IEnumerable<IRecurrencePatternDefinition> RecurrencePatterns { get; set; }
        /// <summary>
        /// Gets or sets which recurrence pattern is selected.
        /// </summary>
        public IRecurrencePatternDefinition SelectedRecurrencePattern
        {
            get
            {
                return _selectedRecurrencePattern;
            }
            set
            {
                // Only a real change raises events, so setting the same pattern again does not
                // re-tick the item.
                if (!Equals(_selectedRecurrencePattern, value))
                {
                    _selectedRecurrencePattern = value;
                    RaisePropertyChanged(nameof(SelectedRecurrencePattern));
                    RaisePropertyChanged(nameof(DetailsDescription));
                    // Clearing the pattern never ticks the item; choosing one asks for it to be
                    // ticked.
                    if (_selectedRecurrencePattern != null)
                    {
                        InformSimpleOrderItemShouldBeChecked();
                    }
                }
            }
        }


        /// <summary>
        /// Summary of the selected filters represented in a string.
        /// </summary>
        public string DetailsDescription
        {
            get
            {
                // Parts are joined with two spaces, e.g. a date, a short time such as "14:30",
                // then the pattern name.
                var detailsDescription = string.Empty;
                if (UseDate)
                {
                    if (StartDate.HasValue)
                    {
                        detailsDescription += $"{DateTimeUtil.FormatDate(StartDate.Value, DateDisplayFormat.Current)}  ";
                    }
                }

                if (UseTime)
                {
                    if (StartTime.HasValue)
                    {
                        var culture = CultureInfo.CurrentCulture;
                        // Adding the time span to the minimum date gives a DateTime that can be
                        // formatted with the culture's short time pattern.
                        detailsDescription += (DateTime.MinValue + StartTime.Value).ToString(culture.DateTimeFormat.ShortTimePattern, culture) + "  ";
                    }
                }

                if (CanSetRecurrencePattern)
                {
                    // With no pattern chosen, the localized "once" text is shown.
                    detailsDescription += $"{_selectedRecurrencePattern?.Description ?? ResourceService.GetResource("Workflow", "RecurrencePatternOnce")}";
                }

                return detailsDescription;
            }
        }

        /// <summary>
        /// Gets or sets the order id.
        /// </summary>
        public HiXObjectReference OrderId
        {
            get
            {
                return _orderId;
            }
            set
            {
                _orderId = value;
                RaisePropertyChanged(nameof(OrderId));
                // The created-order flag depends on this id, so it is raised here too.
                RaisePropertyChanged(nameof(HasCreatedOrder));
            }
        }

        /// <summary>
        /// Whether an order has been made or not.
        /// </summary>
        public bool HasCreatedOrder => OrderId != null;

        /// <summary>
        /// Filtered value from which the user can choose to order for, this is used as the description of the order.
        /// </summary>
        public string FreeText
        {
            get => _freeText;

            set
            {
                // An unchanged value raises no events and does not re-tick the item.
                if (!string.Equals(_freeText, value))
                {
                    _freeText = value;
                    RaisePropertyChanged(nameof(FreeText));
                    RaisePropertyChanged(nameof(DetailsDescription));
                    // Only non-empty text asks for the item to be ticked.
                    if (!string.IsNullOrEmpty(_freeText))
                    {
                        InformSimpleOrderItemShouldBeChecked();
                    }
                }
            }
        }

        public string RecurrentPatternDescription { get; set; }

        /// <summary>
        /// The start date wich tells when the order should start. If a recuring pattern is choosen (eg. every mondag)
        /// this start date will be the first day of the booked order.
        /// </summary>
        public DateTime? StartDate
        {
            get => _startDate;
            set
            {
                _startDate = value;
                RaisePropertyChanged(nameof(StartDate));
                RaisePropertyChanged(nameof(DetailsDescription));
                // Only a set date asks for ticking; clearing it does not.
                if (_startDate.HasValue)
                {
                    InformSimpleOrderItemShouldBeChecked();
                }
            }
        }

        /// <summary>
        /// The time that belongs to the start date.
        /// </summary>
        public TimeSpan? StartTime
        {
            get => _startTime;
            set
            {
                _startTime = value;
                RaisePropertyChanged(nameof(StartTime));
                RaisePropertyChanged(nameof(DetailsDescription));
                // Only a set time asks for ticking; clearing it does not.
                if (_startTime.HasValue)
                {
                    InformSimpleOrderItemShouldBeChecked();
                }
            }
        }

        /// <summary>
        /// Specifies if the item is selected.
        /// </summary>
        public bool IsChecked
        {
            get => _isChecked;
            set
            {
                _isChecked = value;
                RaisePropertyChanged(nameof(IsChecked));
                RaisePropertyChanged(nameof(DetailsDescription));
                // Ticking fills in any missing start date and time with the current moment.
                if (IsChecked)
                {
                    SetDefaultStartDateTime();
                }
            }
        }

        /// <summary>
        /// Returns the id of the view model
        /// </summary>
        public int ViewModelId { get; }

        /// <summary>
        /// Returns the name
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Command for shows advanced settings of a simple order item.
        /// </summary>
        public AsyncCommand ShowAdvancedSettingsCommand { get; set; }

        /// <summary>
        /// Executes action when an <see cref="SimpleOrderItemWrapper"/> is clicked
        /// </summary>
        public Action<SimpleOrderItemWrapper> ExecuteSimpleOrderItemWrapperClicked { get; }

        /// <summary>
        /// The selected <see cref="SimpleOrderItem"/>.
        /// Only used when creating a new <see cref="SimpleOrderItem"/> as a result from a <see cref="SimpleOrderItemWrapper"/>.
        /// </summary>
        public SimpleOrderItem SelectedSimpleOrderItem { get; }

        public HiXObjectReference InitialSelectedRecurrencePatternId { get; internal set; }

        /// <summary>
        /// Instantiates a new SimpleOrderItemWrapper
        /// </summary>
        public SimpleOrderItemWrapper(ISimpleDefinition simpleDefinition,
            Action<SimpleOrderItemWrapper> executeSimpleOrderItemWrapperClicked)
        {
            // Setup stays flagged until InitializeAsync ends, so the free text set in the other
            // constructor does not tick the item.
            _isInitializing = true;
            SimpleDefinition = simpleDefinition;
            ExecuteSimpleOrderItemWrapperClicked = executeSimpleOrderItemWrapperClicked;
            ShowAdvancedSettingsCommand = new AsyncCommand(obj => ShowEditSimpleOrderItemAsync());
        }

        public SimpleOrderItemWrapper(ISimpleDefinition simpleDefinition, string freeText,
            Action<SimpleOrderItemWrapper> executeSimpleOrderItemWrapperClicked) :
            this(simpleDefinition, executeSimpleOrderItemWrapperClicked)
        {
            FreeText = freeText;
        }

        internal async Task InitializeAsync()
        {
            // Patterns are only loaded when they can be chosen; otherwise the list stays unset.
            if (CanSetRecurrencePattern)
            {
                RecurrencePatterns = (await OrderDefinitionRepository.Instance
                    .GetRecurrencePatternDefinitionsServiceCaller(SimpleDefinition.OrderDefinition.ObjectId)
                    .ExecuteAsync()).Result;
                if (InitialSelectedRecurrencePatternId != null)
                {
                    // If no loaded pattern matches the id, the selection stays null.
                    SelectedRecurrencePattern = RecurrencePatterns.FirstOrDefault(recurrencePattern => recurrencePattern.ObjectId == InitialSelectedRecurrencePatternId);
                }
            }
            // Cleared last so that restoring the initial pattern above does not tick the item.
            _isInitializing = false;
        }

        /// <summary>
        /// Executes a <see cref="ActionLink" /> to show the edit view for filling in recurrence
        /// </summary>
        /// <returns>task that returns true if the navigation succeeded</returns>
        private async Task ShowEditSimpleOrderItemAsync()
        {
            var result = await ActionLink.ExecuteAsync<EditSimpleOrderItemResult>("SimpleOrderItem/ShowEditSimpleOrderItemView",
                new object[] { this });

            // A null result leaves every value unchanged.
            if (result != null)
            {
                SelectedRecurrencePattern = result.SelectedRecurrencePattern;
                // Empty start date or time values in the result do not clear the current ones,
                // while the pattern and free text are always taken over.
                if (result.StartDate.HasValue)
                {
                    StartDate = result.StartDate;
                }
                if (result.StartTime.HasValue)
                {
                    StartTime = result.StartTime;
                }
                FreeText = result.FreeText;
            }
        }

        /// <summary>
        /// Returns whether the wrapper is valid
        /// </summary>
        /// <returns>whether it is valid</returns>
        public ValidationResult Validate()
        {
            // Only ticked items without a created order need free text, and only when the
            // definition allows a free description.
            if (!HasCreatedOrder && HasFreeDescription && string.IsNullOrEmpty(FreeText) && IsChecked)
            {
                return ValidationResult.CreateError(ResourceService.GetResource("Workflow", "FreeTextCannotBeEmpty"));
            }

            return ValidationResult.CreateValid();
        }

        public object Clone()
        {
            // The clone starts fresh with the definition's name as free text; dates, pattern, tick
            // state and order id are not copied.
            return new SimpleOrderItemWrapper(SimpleDefinition, SimpleDefinition.OrderDefinition.Name, ExecuteSimpleOrderItemWrapperClicked);
        }

        public void InformSimpleOrderItemShouldBeChecked()
        {
            // Only notifies after setup and when the item is not yet ticked, so a ticked item is
            // not clicked again.
            if (!_isInitializing && !IsChecked)
            {
                ExecuteSimpleOrderItemWrapperClicked.Invoke(this);
            }
        }

        private void SetDefaultStartDateTime()
        {
            // Existing values are kept; only empty ones are filled with the current date and time.
            if (UseDate)
            {
                if (!StartDate.HasValue)
                {
                    // Setting this raises its own events; the item is already ticked, so no
                    // further click follows.
                    StartDate = DateTime.Now;
                }
            }
            if (UseTime)
            {
                if (!StartTime.HasValue)
                {
                    StartTime = DateTime.Now.TimeOfDay;
                }
            }
        }
    }
}
