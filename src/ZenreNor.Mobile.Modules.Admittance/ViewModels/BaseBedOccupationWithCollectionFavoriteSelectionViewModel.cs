/*
 * Adds a bed-collection modal and header-based grouping to the bed occupation base.
 * SelectBedsCommand opens the nursing bed selection modal through the controller. When the modal
 * reports true, the command runs the AfterBedCollectionChanged hook and reloads the data.
 * CreateBedOccupationGroups turns an ordered flat list of headers and items into groups, for use
 * in derived classes' convert functions.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Modules.Admittance.Classes;
using ZenreNor.Mobile.Modules.Admittance.Controllers;
using ZenreNor.Mobile.Modules.Admittance.Enums;
using ZenreNor.Mobile.Modules.Admittance.Messages;
using ZenreNor.Mobile.Modules.Admittance.Models;
using ZenreNor.Mobile.Modules.Admittance.Publics.Classes;
using ZenreNor.Mobile.Modules.Admittance.Publics.Repositories;
using ZenreNor.MacAllan;

namespace ZenreNor.Mobile.Modules.Admittance.ViewModels
{
    public abstract class BaseBedOccupationWithCollectionFavoriteSelectionViewModel : BaseBedOccupationViewModel
    {
        public ICommand SelectBedsCommand { get; set; }

        public BaseBedOccupationWithCollectionFavoriteSelectionViewModel(IBedOccupationFilter bedOccupationFilter) : base(bedOccupationFilter)
        {
            SelectBedsCommand = new AsyncCommand(async _ => await SelectBedsModal());
        }

        private async Task SelectBedsModal()
        {
            // The modal's bool result gates the refresh; false leaves the current data untouched.
            var testResult = await ActionLink.ExecuteAsync<bool>(ActionUri.Create<BedOccupationController>(nameof(BedOccupationController.ShowNursingBedSelectionModal)));
            if (testResult)
            {
                // The hook runs synchronously before the reload starts, so overrides act before
                // new data arrives.
                AfterBedCollectionChanged();
                await RetrieveDataAsync().WithActivityIndicatorAsync(this);
            }
        }

        /// <summary>
        /// Order decides which group an item joins: each BedOccupationHeader starts a new group,
        /// and the items after it go into the latest group. For [H1, P1, P2, H2, P3] the result is
        /// H1{P1, P2} and H2{P3}. A header with no items still yields an empty group. Empty input
        /// gives an empty list, and null entries match neither pattern and are skipped.
        /// </summary>
        protected List<ObservableGrouping<IBedOccupationHeader, IBedOccupationObject>> CreateBedOccupationGroups(IEnumerable<IBedOccupationObject> bedOccupations)
        {
            var groups = new List<ObservableGrouping<IBedOccupationHeader, IBedOccupationObject>>();
            ObservableGrouping<IBedOccupationHeader, IBedOccupationObject> currentGroup = null;

            foreach (var bedOccupation in bedOccupations)
            {
                if (bedOccupation is BedOccupationHeader header)
                {
                    currentGroup = ObservableGrouping.For<IBedOccupationHeader, IBedOccupationObject>(header, new List<IBedOccupationObject>());
                    groups.Add(currentGroup);
                }
                else if (bedOccupation is IBedOccupationObject patient)
                {
                    // Items that come before any header go into one default group with an empty
                    // title. That group is created once and reused until a header appears.
                    currentGroup = EnsureDefaultGroupIfNeeded(groups, currentGroup);
                    currentGroup.Add(patient);
                }
            }
            return groups;
        }

        private ObservableGrouping<IBedOccupationHeader, IBedOccupationObject> EnsureDefaultGroupIfNeeded(List<ObservableGrouping<IBedOccupationHeader, IBedOccupationObject>> groups, ObservableGrouping<IBedOccupationHeader, IBedOccupationObject> currentGroup)
        {
            if (currentGroup == null)
            {
                currentGroup = ObservableGrouping.For<IBedOccupationHeader, IBedOccupationObject>(new BedOccupationGroupHeader(string.Empty), new List<IBedOccupationObject>());
                groups.Add(currentGroup);
            }
            return currentGroup;
        }

        /// <summary>
        /// Does nothing by default; overridden to react after the modal reports a changed bed
        /// collection.
        /// </summary>
        protected virtual void AfterBedCollectionChanged() { }

    }
}
