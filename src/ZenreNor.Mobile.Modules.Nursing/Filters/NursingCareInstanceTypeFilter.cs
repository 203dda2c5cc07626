/*
 * Holds the care-instance-type filter shared by nursing views and passes refresh requests on to
 * registered view models. InitializeAsync must run first. It asks the service whether filtering is
 * enabled, treating an unavailable service as disabled, and only then loads the types and builds
 * the ObjectFilterOption. When filtering is disabled, NursingCareInstanceTypes and
 * ObjectFilterOption stay null, and the other members return early on the flag. OnFilterChanged
 * keeps the selection in step with filter events, GetSelectedCareInstanceTypeId turns the
 * selection into an id for service calls, and RefreshAsync runs every registered refresh together.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Nursing.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Nursing.Filters
{
    public class NursingCareInstanceTypeFilter : Notifier, ISupportsRefresh, IDisposable
    {
        public IEnumerable<IObjectModel> NursingCareInstanceTypes { get; private set; }

        /// <summary>
        /// This is read through ObjectFilterOption, so it is null before InitializeAsync builds the
        /// option or while filtering is disabled. Because it uses an `as` cast, a selection that is
        /// not an IObjectModel also yields null.
        /// </summary>
        public IObjectModel SelectedNursingCareInstanceType => ObjectFilterOption?.SelectedObject as IObjectModel;

        public bool HasCareInstanceTypeFilteringEnabled { get; private set; }

        public ObjectFilterOption ObjectFilterOption { get; private set; }

        /// <summary>
        /// The dictionary is keyed by view model, so registering the same view model twice replaces
        /// its entry instead of refreshing it twice.
        /// </summary>
        public Dictionary<ViewModel, Func<Task>> RefreshFuncDictionary { get; private set; }

        public NursingCareInstanceTypeFilter()
        {
            RefreshFuncDictionary = new Dictionary<ViewModel, Func<Task>>();
        }
        
        public async Task InitializeAsync()
        {
            HasCareInstanceTypeFilteringEnabled = await DetermineHasCareInstanceTypeFilteringEnabledAsync();
            if (!HasCareInstanceTypeFilteringEnabled)
            {
                return;
            }

            var getCareInstanceTypesServiceCaller = NursingReportRepository.Instance.GetNursingCareInstanceTypesFilterServiceCaller();
            ServiceCallResult<IEnumerable<IObjectModel>> result = await getCareInstanceTypesServiceCaller.ExecuteAsync();
            NursingCareInstanceTypes = result.Result;
            // CreateFilter reads SelectedNursingCareInstanceType before ObjectFilterOption is
            // reassigned. On the first call that selection is null; on a later call the previous
            // selection is carried over.
            ObjectFilterOption = CreateFilter();
        }

        private async Task<bool> DetermineHasCareInstanceTypeFilteringEnabledAsync()
        {
            var careInstanceTypesFilteringEnabledServiceCaller = NursingReportRepository.Instance.HasCareInstanceTypeFilteringEnabledServiceCaller();
            bool serviceIsAvailable = await careInstanceTypesFilteringEnabledServiceCaller.IsAvailableAsync();
            if (!serviceIsAvailable)
            {
                return false;
            }

            return (bool) await careInstanceTypesFilteringEnabledServiceCaller.ExecuteAsync();
        }

        public void OnFilterChanged(IFilter filter)
        {
            // Events are ignored while filtering is disabled and for filters whose id differs from
            // "CareInstanceTypes", the id given in CreateFilter.
            if (!HasCareInstanceTypeFilteringEnabled || filter.Id != "CareInstanceTypes")
            {
                return;
            }

            if (filter.SelectedObject is IObjectModel selectedCareInstanceType)
            {
                ObjectFilterOption.SelectedObject = selectedCareInstanceType;
                return;
            }

            // A cleared selection, or one that is not a model, falls back to the first loaded
            // type, or to null if the list is empty.
            ObjectFilterOption.SelectedObject = (object) NursingCareInstanceTypes.FirstOrDefault();
        }

        public HiXObjectReference GetSelectedCareInstanceTypeId()
        {
            if (!HasCareInstanceTypeFilteringEnabled)
            {
                return null;
            }

            // A void id is treated like no selection, so callers get null instead of an empty
            // reference.
            if(SelectedNursingCareInstanceType == null || SelectedNursingCareInstanceType.ObjectId.IsVoid)
            {
                return null;
            }

            return SelectedNursingCareInstanceType.ObjectId;
        }

        public void RegisterRefresh(ViewModel viewModel)
        {
            // The view model is cast to ISupportsRefresh only when the lambda runs, so it must
            // implement that interface by the time RefreshAsync is called.
            RefreshFuncDictionary[viewModel] = () => ((ISupportsRefresh)viewModel).RefreshAsync();
        }

        public void UnregisterRefresh(ViewModel viewModel)
        {
            RefreshFuncDictionary.Remove(viewModel);
        }

        private ObjectFilterOption CreateFilter()
        {
             return new ObjectFilterOption("CareInstanceTypes",
                 ServiceLocator.Default.GetService<IResourceService>().GetResource("Nursing", "NursingCareInstanceTypesTitle"),
                                             NursingCareInstanceTypes,
                                             "[Description]",
                                             "",
                                             SelectedNursingCareInstanceType,
                                             filterOperator: FilterOperator.Equal);
        }

        public Task RefreshAsync()
        {
            // All registered refreshes start at once, and the returned task finishes when the last
            // one does. With nothing registered it completes immediately.
            return Task.WhenAll(RefreshFuncDictionary.Values.Select(refreshFunc => refreshFunc.Invoke()));
        }

        public void Dispose()
        {
            // Only the refresh registrations are dropped; the loaded types and the filter option
            // are kept.
            RefreshFuncDictionary.Clear();
        }
    }
}
