/*
 * Builds the checklist of simple orders for one definition group and turns the user's ticks back
 * into order items. The constructor copies the selected and default items from the order value.
 * InitializeDataAsync then checks whether recurrence pattern definitions can be fetched, builds
 * one or more wrapper rows per definition and initializes each row. Toggling a row, through
 * SimpleOrderCommand or a wrapper's own callback, flips its check; for definitions with a free
 * description it also adds or removes a free text row. Validate and GetSelectedSimpleOrderItems
 * read the rows afterwards, and the latter rewrites SelectedSimpleOrderItems in place.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services;
using ZenreNor.Mobile.Modules.Workflow.Models;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.Mobile.Modules.Workflow.Publics.ViewModels;
using ZenreNor.Mobile.Modules.Workflow.Repositories;
using ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Workflow.Contracts;

namespace ZenreNor.Mobile.Modules.Workflow.ViewModels
{
    public class PlaceSimpleOrdersViewModel : ViewModel, ISimpleOrdersViewModel
    {
        private ObservableCollection<SimpleOrderItemWrapper> _simpleOrderItemWrappers;

        public ISimpleDefinitionGroup SimpleDefinitionGroup { get; }
        public ICommand SimpleOrderCommand { get; }
        /// <summary>
        /// Copy of the order value's selected items. It is also the list that
        /// GetSelectedSimpleOrderItems trims and appends to, so items with an OrderId survive
        /// across repeated calls.
        /// </summary>
        public List<SimpleOrderItem> SelectedSimpleOrderItems { get; }
        public List<SimpleOrderItem> DefaultSimpleOrderItems { get; }
        /// <summary>
        /// The setter raises a change notification so the view rebinds when
        /// InitializeSimpleOrderItems replaces the whole collection.
        /// </summary>
        public ObservableCollection<SimpleOrderItemWrapper> SimpleOrderItemWrappers
        {
            get => _simpleOrderItemWrappers;
            set
            {
                _simpleOrderItemWrappers = value;
                RaisePropertyChanged(nameof(SimpleOrderItemWrappers));
            }
        }
        /// <summary>
        /// Set in InitializeDataAsync from the recurrence service availability check and copied
        /// onto every wrapper row before that row initializes.
        /// </summary>
        public bool HasCallsToSetRecurrencePattern { get; private set; }

        public PlaceSimpleOrdersViewModel(ISimpleDefinitionGroup simpleDefinitionGroup, OrderValue orderValue)
        {
            SimpleDefinitionGroup = simpleDefinitionGroup;
            SelectedSimpleOrderItems = orderValue.SelectedSimpleOrderItems.ToList();
            DefaultSimpleOrderItems = orderValue.DefaultSimpleOrderItems.ToList();
            // The command parameter is cast to SimpleOrderItemWrapper, so any other argument
            // throws. Unlike the wrappers' own callbacks, this path alerts the user when the row
            // already has a created order.
            SimpleOrderCommand = new AsyncCommand(async simpleOrderItemWrapper =>
            {
                await ExecuteSimpleOrderItemWrapperClickedAsync((SimpleOrderItemWrapper)simpleOrderItemWrapper);
            });
        }

        private void InitializeSimpleOrderItems()
        {
            // Replaces the collection, so rows from an earlier call are dropped rather than
            // merged.
            SimpleOrderItemWrappers = new ObservableCollection<SimpleOrderItemWrapper>();

            // For each definition, rows come from the selected items first, then from the
            // defaults, then as a single plain row. Selected and default items are never mixed for
            // one definition.
            foreach (var simpleDefinition in SimpleDefinitionGroup.SimpleDefinitions.ToList())
            {
                IEnumerable<SimpleOrderItem> selectedSimpleDefinitions = SelectedSimpleOrderItems.Where(sd => sd.SimpleOrderDefinitionId == simpleDefinition.ObjectId);
                if (selectedSimpleDefinitions.Any())
                {
                    CreateSimpleOrderItemWrappers(simpleDefinition, selectedSimpleDefinitions);
                }
                else
                {
                    InitializeDefaultSimpleOrderItems(simpleDefinition);
                }
            }
        }

        private void InitializeDefaultSimpleOrderItems(ISimpleDefinition simpleDefinition)
        {
            // Defaults are consulted only when no selected item matched this definition's
            // ObjectId.
            var defaultSelectedSimpleDefinitions = DefaultSimpleOrderItems.Where(sd => sd.SimpleOrderDefinitionId == simpleDefinition.ObjectId);
            if (defaultSelectedSimpleDefinitions.Any())
            {
                CreateSimpleOrderItemWrappers(simpleDefinition, defaultSelectedSimpleDefinitions);
            }
            else
            {
                CreateSimpleOrderItemWrapper(simpleDefinition);
            }
        }

        protected override async Task InitializeDataAsync()
        {
            await base.InitializeDataAsync();

            // Availability is fetched before the loop because each row receives the flag before
            // its own InitializeAsync runs.
            HasCallsToSetRecurrencePattern = await OrderDefinitionRepository.Instance.GetRecurrencePatternDefinitionsServiceCaller(null).IsAvailableAsync();
            InitializeSimpleOrderItems();
            // Rows are initialized one at a time, and each is awaited before the next.
            foreach (var simpleOrderItemWrapper in SimpleOrderItemWrappers)
            {
                simpleOrderItemWrapper.HasCallsToSetRecurrencePattern = HasCallsToSetRecurrencePattern;
                await simpleOrderItemWrapper.InitializeAsync();
            }
        }

        /// <summary>
        /// Builds the single row used when no selected or default item exists for a definition. It
        /// is labelled with the order definition's name and is checked according to
        /// IsCheckedInitially.
        /// </summary>
        private void CreateSimpleOrderItemWrapper(ISimpleDefinition simpleDefinition)
        {
            var simpleOrderItemWrapper = new SimpleOrderItemWrapper(simpleDefinition, simpleDefinition.OrderDefinition.Name,
                                                                    wrapper =>
                                                                    {
                                                                        ExecuteSimpleOrderItemWrapperClicked(wrapper);

                                                                    })
            {
                Description = simpleDefinition.OrderDefinition.Name,
                IsChecked = simpleDefinition.IsCheckedInitially
            };
            SimpleOrderItemWrappers.Add(simpleOrderItemWrapper);

            // A row that starts checked gets its free text companion at once, subject to the
            // checks in AddFreeTextLine.
            if (simpleOrderItemWrapper.IsChecked)
            {
                AddFreeTextLine(simpleOrderItemWrapper);
            }
        }

        /// <summary>
        /// Adds one row per matching item, in sequence order, then makes sure a row without a
        /// created order remains for that definition.
        /// </summary>
        private void CreateSimpleOrderItemWrappers(ISimpleDefinition simpleDefinition, IEnumerable<SimpleOrderItem> selectedSimpleDefinitions)
        {
            // Both callers pass only sequences already confirmed by Any(), so at least one row is
            // created before the check below.
            SimpleOrderItemWrapper simpleOrderItemWrapper = null;
            foreach (var selectedSimpleDefinition in selectedSimpleDefinitions)
            {
                simpleOrderItemWrapper = new SimpleOrderItemWrapper(simpleDefinition, wrapper =>
                                                                                     {
                                                                                         ExecuteSimpleOrderItemWrapperClicked(wrapper);
                                                                                     })
                {
                    // The stored description fills both the label and the editable free text,
                    // which HasAlreadyBeenAddedToSelectedSimpleOrderItems later compares. An item
                    // found in SelectedSimpleOrderItems is always checked. A default item is
                    // checked only when the definition's IsCheckedInitially is true.
                    Description = selectedSimpleDefinition.Description,
                    FreeText = selectedSimpleDefinition.Description,
                    IsChecked = simpleDefinition.IsCheckedInitially || SelectedSimpleOrderItems.Contains(selectedSimpleDefinition),
                    OrderId = selectedSimpleDefinition.OrderId,
                    StartDate = selectedSimpleDefinition.StartDate,
                    StartTime = selectedSimpleDefinition.StartTime,
                    RecurrentPatternDescription = selectedSimpleDefinition.RecurrencePatternDescription,
                    InitialSelectedRecurrencePatternId = selectedSimpleDefinition.RecurrencePatternId
                };
                SimpleOrderItemWrappers.Add(simpleOrderItemWrapper);
            }

            // Passing only the last row is enough, because the presence check looks at every row
            // that shares its definition.
            EnsureFreeTextLineIsPresent(simpleOrderItemWrapper);
        }

        private void EnsureFreeTextLineIsPresent(SimpleOrderItemWrapper simpleOrderItemWrapper)
        {
            // Definitions without a free description never get an extra row.
            if (!simpleOrderItemWrapper.SimpleDefinition.OrderDefinition.HasFreeDescription)
            {
                return;
            }

            if (!FreeTextLineIsPresent(simpleOrderItemWrapper))
            {
                AddFreeTextLine(simpleOrderItemWrapper);
            }
        }

        private bool FreeTextLineIsPresent(SimpleOrderItemWrapper simpleOrderItemWrapper)
        {
            // A row counts if it has the same definition and HasCreatedOrder is false. The passed
            // wrapper itself can count.
            return SimpleOrderItemWrappers.Any(item => !item.HasCreatedOrder && simpleOrderItemWrapper.SimpleDefinition.ObjectId == item.SimpleDefinition.ObjectId);
        }

        private async Task ExecuteSimpleOrderItemWrapperClickedAsync(SimpleOrderItemWrapper simpleOrderItemWrapper)
        {
            bool isClicked = ExecuteSimpleOrderItemWrapperClicked(simpleOrderItemWrapper);
            if (!isClicked)
            {
                // Reached only for a row whose order is already created. The alert has an empty
                // title and uses the Workflow resource OrderHasAlreadyBeenCreated.
                await NavigationService.DisplayAlertAsync(string.Empty, ResourceService.GetResource("Workflow", "OrderHasAlreadyBeenCreated"), null, null);
            }
        }

        /// <summary>
        /// Returns false and changes nothing when the row's order is already created. Otherwise it
        /// toggles the row and returns true.
        /// </summary>
        private bool ExecuteSimpleOrderItemWrapperClicked(SimpleOrderItemWrapper simpleOrderItemWrapper)
        {
            if (!simpleOrderItemWrapper.HasCreatedOrder)
            {
                // The flip must happen before AddOrRemoveFreeTextLine, which branches on the new
                // value.
                simpleOrderItemWrapper.IsChecked = !simpleOrderItemWrapper.IsChecked;

                if (simpleOrderItemWrapper.SimpleDefinition.OrderDefinition.HasFreeDescription)
                {
                    AddOrRemoveFreeTextLine(simpleOrderItemWrapper);
                }

                return true;
            }

            return false;
        }

        private void AddOrRemoveFreeTextLine(SimpleOrderItemWrapper simpleOrderItemWrapper)
        {
            if (simpleOrderItemWrapper.IsChecked)
            {
                AddFreeTextLine(simpleOrderItemWrapper);
            }
            else
            {
                RemoveFreeTextLine(simpleOrderItemWrapper);
            }
        }

        /// <summary>
        /// Removes the unchecked row itself, and only while more than one uncreated row of its
        /// definition exists, so one editable row always stays.
        /// </summary>
        private void RemoveFreeTextLine(SimpleOrderItemWrapper simpleOrderItemWrapper)
        {
            if (!CanRemoveFreeTextLine(simpleOrderItemWrapper.SimpleDefinition))
            {
                return;
            }

            SimpleOrderItemWrappers.Remove(simpleOrderItemWrapper);
        }

        private void AddFreeTextLine(SimpleOrderItemWrapper simpleOrderItemWrapper)
        {
            // For example, with Limit 3 and two rows for this definition, a copy is inserted; with
            // three rows, nothing happens. A Limit of 0 means no cap, and a negative Limit never
            // allows adding.
            var limit = simpleOrderItemWrapper.SimpleDefinition.Limit;
            if (!CanAddFreeTextLine(simpleOrderItemWrapper, limit))
            {
                return;
            }

            // The copy is inserted directly after its source row so it appears below it in the
            // list.
            var clonedSimpleOrderItemWrapper = (SimpleOrderItemWrapper) ((ICloneable) simpleOrderItemWrapper).Clone();
            SimpleOrderItemWrappers.Insert(SimpleOrderItemWrappers.IndexOf(simpleOrderItemWrapper) + 1, clonedSimpleOrderItemWrapper);
        }

        /// <summary>
        /// Stops at the first row, in list order, that fails its own Validate and returns that
        /// result.
        /// </summary>
        public ValidationResult Validate()
        {
            foreach (var simpleOrderItemWrapper in SimpleOrderItemWrappers)
            {
                var validationResult = simpleOrderItemWrapper.Validate();
                if (!validationResult.IsValid)
                {
                    return validationResult;
                }
            }

            return ValidationResult.CreateValid();
        }

        /// <summary>
        /// Drops every item without an OrderId, then adds one item per checked row without a
        /// created order. This way, repeated calls give the same list instead of growing it.
        /// </summary>
        public List<SimpleOrderItem> GetSelectedSimpleOrderItems()
        {
            // The query is lazy and runs in the loop below. It reads only the wrappers, so the
            // removal first does not change its result.
            IEnumerable<SimpleOrderItemWrapper> newlySelectedSimpleOrderItemWrappers = GetNewlySelectedSimpleOrderItemWrappers();
            RemoveSelectedSimpleOrderItems();

            foreach (var newlySimpleOrderItemWrapper in newlySelectedSimpleOrderItemWrappers)
            {
                // Rows with the same free text and definition become one item. For example, two
                // checked rows that both read "X" yield a single item.
                if (!HasAlreadyBeenAddedToSelectedSimpleOrderItems(newlySimpleOrderItemWrapper))
                {
                    // RecurrencePatternId stays null when no recurrence pattern is selected on the
                    // row.
                    SelectedSimpleOrderItems.Add(new SimpleOrderItem
                    {
                        SimpleOrderDefinitionId = newlySimpleOrderItemWrapper.SimpleDefinition.ObjectId,
                        Description = newlySimpleOrderItemWrapper.FreeText,
                        StartDate = newlySimpleOrderItemWrapper.StartDate,
                        StartTime = newlySimpleOrderItemWrapper.StartTime,
                        RecurrencePatternId = newlySimpleOrderItemWrapper.SelectedRecurrencePattern?.ObjectId
                    });
                }
            }

            // Returns a copy, so a later call that edits SelectedSimpleOrderItems leaves a list
            // already handed out unchanged.
            return SelectedSimpleOrderItems.ToList();
        }

        private void RemoveSelectedSimpleOrderItems() //To prevent duplicates
        {
            // Remove simpleOrderItems that is not yet created in the database. So only the simpleOrders that have an orderId are kept
            // in the simpleOrderItems variable. That way a new simpleOrder isn't added multiple times when pressing on the OK button
            foreach (var simpleOrderItem in SelectedSimpleOrderItems.Where(simpleOrderItem => simpleOrderItem.OrderId == null).ToList())
            {
                SelectedSimpleOrderItems.Remove(simpleOrderItem);
            }
        }

        private bool HasAlreadyBeenAddedToSelectedSimpleOrderItems(SimpleOrderItemWrapper simpleOrderItemWrapper)
        {
            return SelectedSimpleOrderItems.Any(item => item.Description == simpleOrderItemWrapper.FreeText && item.SimpleOrderDefinitionId == simpleOrderItemWrapper.SimpleDefinition.ObjectId);
        }

        public bool HasSimpleOrderItemsSelected()
        {
            // Rows with created orders count here too.
            return SimpleOrderItemWrappers.Any(item => item.IsChecked);
        }

        private IEnumerable<SimpleOrderItemWrapper> GetNewlySelectedSimpleOrderItemWrappers()
        {
            return SimpleOrderItemWrappers.Where(item => item.IsChecked && !item.HasCreatedOrder);
        }

        private bool CanRemoveFreeTextLine(ISimpleDefinition simpleDefinition)
        {
            // Only rows of this definition without a created order are counted.
            return SimpleOrderItemWrappers.Count(item => item.SimpleDefinition.ObjectId == simpleDefinition.ObjectId && !item.HasCreatedOrder) > 1;
        }

        private bool CanAddFreeTextLine(SimpleOrderItemWrapper simpleOrderItemWrapper, int limit)
        {
            // Every row of the definition counts toward the limit, including those with created
            // orders.
            return simpleOrderItemWrapper.SimpleDefinition.OrderDefinition.HasFreeDescription && (limit == 0 || (limit > 0 && SimpleOrderItemWrappers.Count(item => item.SimpleDefinition.ObjectId == simpleOrderItemWrapper.SimpleDefinition.ObjectId) < limit));
        }
    }
}
