/*
 * Shows the rows of one core data group for one main object as a single-select list, titled with
 * the group's name. Retrieval runs two calls together: one fetches the rows that become the data
 * provider's source, and the other fetches the group itself so the title can be set. Selecting a
 * row opens the answer set result view, but only for rows whose value object has one specific
 * class id.
 */
namespace ZenreNor.Mobile.Modules.Dossier.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using ZenreNor.Mobile.Core.Commands;
    using ZenreNor.Mobile.Core.Data;
    using ZenreNor.Mobile.Core.Enums;
    using ZenreNor.Mobile.Core.Extensions;
    using ZenreNor.Mobile.Core.Mvvm;
    using ZenreNor.Mobile.Modules.Dossier.Models;
    using ZenreNor.Mobile.Modules.Dossier.Repositories;
    using ZenreNor.MacAllan;
    using ZenreNor.Mobile.Modules.Dossier.Publics.Models;
    using ZenreNor.PlatformServices.Shared.Protocol;

    public class DossierCoreDataWidgetViewModel : CollectionViewModel<CoreDataRow>, ISupportsDataProvider
    {
        /// <summary>
        /// Public backing field for CoreDataGroup; writing it directly bypasses the change
        /// notifications for CoreDataGroup and Title.
        /// </summary>
        public CoreDataGroup _coreDataGroup;
        private HiXObjectReference _mainObjectId;
        private HiXObjectReference _coreDataGroupId;

        /// <summary>
        /// Null until SetCoreDateGroupAsync has loaded the group.
        /// </summary>
        public string Title => CoreDataGroup?.Name;

        public CoreDataGroup CoreDataGroup
        {
            get => _coreDataGroup;
            set
            {
                _coreDataGroup = value;
                RaisePropertyChanged();
                RaisePropertyChanged(nameof(Title));
            }
        }

        public DossierCoreDataWidgetViewModel(HiXObjectReference mainObject, HiXObjectReference coreDataGroup)
        {
            _mainObjectId = mainObject;
            _coreDataGroupId = coreDataGroup;
            SelectionMode = CollectionViewSelectionMode.Single;
            SelectionCommand = new AsyncCommand(async obj => await NavigateToObjectAsync(obj as CoreDataRow));
        }

        private async Task NavigateToObjectAsync(CoreDataRow coreDataRow)
        {
            // The null-conditional chain turns a null row, or a row without a value object, into a
            // no-op instead of an exception.
            if(coreDataRow?.ValueObject?.ObjectId.ClassId == "VRLIJST_LSTOPSLG")
            {
                await ActionLink.ExecuteAsync("AnswerSet/ShowAnswerSetResultView", coreDataRow.ValueObject.ObjectId);
            }            
        }

        /// <inheritdoc/>
        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            yield return this;
        }

        /// <inheritdoc/>
        public async Task<DataProvider> RetrieveDataProviderAsync()
        {
            var serviceCaller = CoreDataRepository.Instance.GetCoreDataForPatientServiceCaller(_coreDataGroupId, _mainObjectId);
            // Both calls run concurrently, and awaiting Task.WhenAll rethrows an exception from
            // either one after both have finished.
            await Task.WhenAll(SetCoreDateGroupAsync(), serviceCaller.ExecuteAsync());
            return DataProvider.CreateWithRetrievedStatus(serviceCaller.DataSource);
        }

        private async Task SetCoreDateGroupAsync()
        {
            var serviceCaller = CoreDataRepository.Instance.GetCoreDataGroupServiceCaller(_coreDataGroupId);
            // If the group caller is unavailable, CoreDataGroup keeps its previous value, so the
            // rows still load but Title may stay null.
            if (!await serviceCaller.IsAvailableAsync())
            {
                return;
            }

            var result = await serviceCaller.ExecuteAsync();
            var coreGroup = (CoreDataGroup)result;

            CoreDataGroup =  coreGroup;
        }
    }
}
