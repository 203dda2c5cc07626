/*
 * Multi-select bed picker used in edit mode. Its providers group the occupation list and report
 * the saved my-beds set, which is stored and pre-selected. On commit it compares the selection
 * with that saved set and sends the additions and removals in one repository call. On success it
 * invalidates a read cache class and shows a toast; on failure it cancels the commit. Navigation
 * to patients is disabled, and the commit and discard results are true and false.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Enums;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Admittance.Builders;
using ZenreNor.Mobile.Modules.Admittance.Classes;
using ZenreNor.Mobile.Modules.Admittance.Classes.DataProviders;
using ZenreNor.Mobile.Modules.Admittance.DataProviders.Base;
using ZenreNor.Mobile.Modules.Admittance.DataProviders.Legacy;
using ZenreNor.Mobile.Modules.Admittance.Publics.Classes;
using ZenreNor.Mobile.Modules.Admittance.Repositories;

namespace ZenreNor.Mobile.Modules.Admittance.ViewModels
{
    public class BedSelectionViewModel : BaseBedOccupationWithCollectionFavoriteSelectionViewModel
    {
        /// <summary>
        /// The saved my-beds set from the latest result. CommitAsync compares the selection against
        /// it and treats null as empty.
        /// </summary>
        public IEnumerable<IBedOccupationObject> MyBedOccupations { get; private set; }

        public BedSelectionViewModel(IBedOccupationFilter bedOccupationFilter) : base(bedOccupationFilter)
        {
            // Multiple selection lets the user pick several beds, and DetailEdit mode gives the
            // view its commit and discard flow.
            SelectionMode = CollectionViewSelectionMode.Multiple;
            Mode = ViewModelMode.DetailEdit;
            IsGrouped = true;
        }

        protected override BaseDataProvider CreateBedOccupationDataProvider()
        {
            // Three registrations share the same callback and grouping conversion and differ only
            // in the provider type.
            return VersionedDataProvider.For(register =>
            {
                register(BedOccupationDataProviderBuilder<BedSelectionDataProvider>.Create(BedOccupationFilter)
                     .WithOnBedOccupationResultChanged(OnBedOccoupationChanged)
                     .WithBedOccupationResultConvertFunc(dataSource =>
                     {
                         return CreateBedOccupationGroups(dataSource.Occupation);
                     })
                     .Build());
                register(BedOccupationDataProviderBuilder<LegacyBedOccupationWithOrganisationalUnitsDataProvider>.Create(BedOccupationFilter)
                     .WithOnBedOccupationResultChanged(OnBedOccoupationChanged)
                     .WithBedOccupationResultConvertFunc(dataSource =>
                     {
                         return CreateBedOccupationGroups(dataSource.Occupation);
                     })
                     .Build());
                register(BedOccupationDataProviderBuilder<LegacyBedOccupationWithoutOrganisationalUnitsDataProvider>.Create(BedOccupationFilter)
                     .WithOnBedOccupationResultChanged(OnBedOccoupationChanged)
                     .WithBedOccupationResultConvertFunc(dataSource =>
                     {
                         return CreateBedOccupationGroups(dataSource.Occupation);
                     })
                     .Build());
            });
        }
        protected override async Task CommitAsync(CommitViewModelEventArgs e)
        {
            // Without a selection collection, nothing is sent and the commit is not cancelled.
            if (SelectedCollection == null)
            {
                return;
            }

            // Cast requires every selected item to implement IBedOccupationWithLocation, otherwise
            // enumeration throws InvalidCastException. Saved beds that do not implement it are
            // silently dropped by OfType instead.
            var newSelectedBeds = SelectedCollection.Cast<IBedOccupationWithLocation>();
            var savedBeds = (MyBedOccupations ?? Enumerable.Empty<IBedOccupationObject>()).OfType<IBedOccupationWithLocation>();
            // Set differences use the items' equality. Saved {A, B} and selected {B, C} give
            // bedsToAdd {C} and bedsToRemove {A}. An unchanged selection sends two empty sets.
            var bedsToAdd = newSelectedBeds.Except(savedBeds);
            var bedsToRemove = savedBeds.Except(newSelectedBeds);

            // The awaited service result is cast to bool, so it must be a boolean value.
            bool result = (bool)await BedOccupationRepository.Instance.ChangeMyBedCollectionServiceCaller(bedsToAdd, bedsToRemove).ExecuteAsync().WithActivityIndicatorAsync(this);

            if (result)
            {
                // After a successful change, cached read data under this class id is invalidated.
                ServiceLocator.Default.GetService<IReadCache>().InvalidateClassId("OPNAME_BEDBEZETTING");
                await NavigationService.ShowToastAsync(ResourceService.GetResource("Admittance", "MyBeds_Mutation_Success"));
            }
            else
            {
                // Marks the commit event as cancelled and shows the failure toast.
                e.Cancel = true;
                await NavigationService.ShowToastAsync(ResourceService.GetResource("Admittance", "MyBeds_Mutation_Failure"));
            }
        }

        protected void OnBedOccoupationChanged(BedOccupationResult bedOccupationResult)
        {
            // Stored at once on the calling thread, while the selection update is queued to the UI
            // thread. Beds that were selected but are absent from the new set stay selected.
            MyBedOccupations = bedOccupationResult.MyBedOccupation;
            ServiceLocator.Default.GetService<IUIThreadService>().RunOnUIThread(() => AddToSelectedCollection(bedOccupationResult.MyBedOccupation));
        }

        /// <summary>
        /// Items are added to the existing selection and nothing is cleared first; entries already
        /// selected are not added again.
        /// </summary>
        private void AddToSelectedCollection(IEnumerable<IBedOccupationObject> myBedOccupations)
        {
            foreach (var bedOccupation in myBedOccupations)
            {
                if (!SelectedCollection.Contains(bedOccupation))
                {
                    SelectedCollection.Add(bedOccupation);
                }
            }
        }

        /// <summary>
        /// Commit yields true as the view model's result.
        /// </summary>
        protected override object DetermineCommitResult()
        {
            return true;
        }

        protected override object DetermineDiscardResult()
        {
            // Discard yields false as the view model's result.
            return false;
        }

        /// <summary>
        /// Tapping a bed selects it instead of navigating; NavigateToPatientOnBed resolves to this
        /// completed task.
        /// </summary>
        protected override Task NavigateToPatient(ZenreNor.Mobile.Core.Models.IPatientInfo patient)
        {
            return Task.CompletedTask;
        }
    }
}
