/*
 * Base class for the program lists that keeps the selected specialism, physician and date as
 * filter state. OnFilterChangedAsync maps each filter id to one of these selections, and a
 * specialism change also rebuilds the physician list caller. ApplyFilterAsync then reloads data
 * through RetrieveDataAsync. RetrieveDataProviderAsync refuses to load until a specialism or
 * physician is selected, and otherwise defers to the subclass's GetDataProviderAsync. Subclasses
 * decide how data is loaded and where a selection navigates.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Models;
using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Repositories;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;

namespace ZenreNor.Mobile.Modules.ResourcePlanning.ViewModels
{
    public abstract class ProgramsViewModel : CollectionViewModel<IProgram>, ISupportsDataProvider
    {
        /// <summary>
        /// Starts at today's date with a midnight time, so lists load for today until the date
        /// filter changes.
        /// </summary>
        private DateTime _selectedDate = DateTime.Today;

        /// <summary>
        /// Created once in the constructor from the current user's specialisms and exposed for
        /// binding.
        /// </summary>
        private IServiceCaller<IEnumerable<ISpecialism>> _specialismsServiceCaller;
        public IServiceCaller<IEnumerable<ISpecialism>> SpecialismsServiceCaller
        {
            get => _specialismsServiceCaller;
            private set
            {
                _specialismsServiceCaller = value;
                RaisePropertyChanged(nameof(SpecialismsServiceCaller));
            }
        }

        private ISpecialism _selectedSpecialism;
        public ISpecialism SelectedSpecialism
        {
            get => _selectedSpecialism;
            set
            {
                _selectedSpecialism = value;
                RaisePropertyChanged(nameof(SelectedSpecialism));
            }
        }

        /// <summary>
        /// Null until a specialism is chosen, and reset to null when the specialism is cleared.
        /// </summary>
        private IServiceCaller<IEnumerable<IPhysician>> _physiciansServiceCaller;
        public IServiceCaller<IEnumerable<IPhysician>> PhysiciansServiceCaller
        {
            get => _physiciansServiceCaller;
            private set
            {
                _physiciansServiceCaller = value;
                RaisePropertyChanged(nameof(PhysiciansServiceCaller));
            }
        }

        private IPhysician _selectedPhysician;
        public IPhysician SelectedPhysician
        {
            get => _selectedPhysician;
            set
            {
                _selectedPhysician = value;
                RaisePropertyChanged(nameof(SelectedPhysician));
            }
        }

        public DateTime SelectedDate
        {
            get => _selectedDate;
            set
            {
                // Equals compares the full value including time, and a change notification is
                // raised only when the value differs.
                if (!_selectedDate.Equals(value))
                {
                    _selectedDate = value;
                    RaisePropertyChanged(nameof(SelectedDate));
                }
            }
        }

        public ProgramsViewModel()
        {
            // The specialism caller is created here but not executed.
            SpecialismsServiceCaller = RepositoryService.GetRepository<IProgramRepository>().GetSpecialismsForCurrentUser();
            SelectionCommand = new AsyncCommand(async obj =>
            {
                await NavigateAsync((IObjectModel)obj);
            });
        }

        protected abstract Task NavigateAsync(IObjectModel program);

        public abstract Task<DataProvider> GetDataProviderAsync();

        public virtual Task<DataProvider> RetrieveDataProviderAsync()
        {
            // A date alone is not enough; without a specialism or physician the provider reports
            // that retrieval was not started.
            if (SelectedSpecialism == null && SelectedPhysician == null)
            {
                return Task.FromResult(DataProvider.CreateWithRetrievalNotInitiatedStatus());
            }

            return GetDataProviderAsync();
        }

        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            yield return this;
        }

        public override async Task OnFilterChangedAsync(IFilter filter, List<FilterExpression> expression)
        {
            await base.OnFilterChangedAsync(filter, expression);
            // Filter ids other than these three are ignored after the base handling.
            switch (filter.Id)
            {
                case "Specialism":
                    // Changing the specialism does not clear SelectedPhysician, so an earlier
                    // physician stays selected and still takes priority in subclasses.
                    SelectedSpecialism = (ISpecialism)filter.SelectedObject;
                    await CreatePhysicianServiceCallerAsync();
                    break;
                case "Specialist":
                    SelectedPhysician = (IPhysician)filter.SelectedObject;
                    break;
                case "Date":
                    // Unboxing cast; a selection that is not a DateTime throws
                    // InvalidCastException.
                    SelectedDate = (DateTime)filter.SelectedObject;
                    break;
            }
        }

        private async Task CreatePhysicianServiceCallerAsync()
        {
            // A cleared specialism removes the physician list instead of querying with a null id.
            if (SelectedSpecialism == null)
            {
                PhysiciansServiceCaller = null;
                return;
            }

            var physiciansServiceCaller = await RepositoryService.GetRepository<IPhysicianRepository>().GetPhysiciansForSpecialismServiceCallerAsync(SelectedSpecialism.ObjectId).ConfigureAwait(true);
            // The caller is executed before it is assigned, so bindings notified by the setter see
            // an already executed caller.
            await physiciansServiceCaller.ExecuteAsync().ConfigureAwait(true);
            PhysiciansServiceCaller = physiciansServiceCaller;
        }

        public override async Task ApplyFilterAsync(List<IFilter> changedFilters, IEnumerable<IFilter> allFilters, FilterSet set)
        {
            await base.ApplyFilterAsync(changedFilters, allFilters, set);
            // The reload runs under the activity indicator and resumes on the captured context.
            await RetrieveDataAsync().WithActivityIndicatorAsync(this).ConfigureAwait(true);
        }
    }
}
