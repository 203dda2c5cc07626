/*
 * Lists balance items grouped by component and lets the user open the record behind an item. The
 * selection command first asks CanShowSourceDetails whether the item's data source supports source
 * links and whether its object class is one of five known kinds. Running the command maps that
 * class to a screen action and runs the action when it is enabled and allowed; otherwise it shows
 * a toast. The groups are kept so that a data refresh returns the same collection with a retrieved
 * status.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.GenericBalance.Models;
using ZenreNor.Mobile.Modules.GenericBalance.Resources;
using ZenreNor.MacAllan;

namespace ZenreNor.Mobile.Modules.GenericBalance.ViewModels {
    public class BalanceComponentViewModel : CollectionViewModel<BalanceItemComponentGroup>, ISupportsDataProvider {
        private IEnumerable<BalanceItemComponentGroup> _componentGroups;

        public BalanceComponentViewModel(IEnumerable<BalanceItemComponentGroup> componentGroups) :
            base(DataProvider.CreateWithRetrievedStatus(componentGroups)) {
            // The collection is shown grouped, one section per component group.
            IsGrouped = true;
            _componentGroups = componentGroups;
            // CanShowSourceDetails is the can-execute check and lists the same five class ids that
            // ShowSourceDetails maps, so the two switches must be kept in step.
            SelectionCommand = new AsyncCommand(ShowSourceDetails, CanShowSourceDetails);
        }

        private async Task ShowSourceDetails(object parameter) {
            var balanceItem = parameter as BalanceItem;
            var admininistrationId = balanceItem.SourceLink.ObjectId;

            ActionLink actionlink;
            // Each known class id maps to a controller action. An unknown id returns without
            // showing any message.
            switch (admininistrationId.ClassId) {
                case "NUT_PATMENUDISH":
                    actionlink = ActionLinkFactory.Create("PatientMenuDish/ShowObject", admininistrationId); break;
                case "MEDICAT_INFADMACT":
                    actionlink = ActionLinkFactory.Create("AdministerAction/ShowObject", admininistrationId); break;
                case "MEDICAT_DEELLST":
                    actionlink = ActionLinkFactory.Create("Administration/ShowObject", admininistrationId); break;
                case "METINGEN_FLUIDOUT":
                    actionlink = ActionLinkFactory.Create("FluidLoss/ShowDetailsTab", admininistrationId); break;
                case "METINGEN_FLUIDIN":
                    actionlink = ActionLinkFactory.Create("FluidAdministration/ShowDetailsTab", admininistrationId); break;
                default: return;
            }

            // A disabled link skips the asynchronous check and falls through to the toast, as does
            // a link whose CanExecuteAsync returns false.
            var shouldExecuteAction = actionlink.IsEnabled;
            if (shouldExecuteAction) {
                shouldExecuteAction = await actionlink.CanExecuteAsync();
            }

            if (shouldExecuteAction) {
                await actionlink.ExecuteAsync()
                    .WithActivityIndicatorAsync(this);
            } else {
                ShowSourceDetailsNotAvailableMessage();
            }
        }

        /// <summary>
        /// Because this is async void, callers start the toast without waiting for it to finish.
        /// </summary>
        private async void ShowSourceDetailsNotAvailableMessage() {
            await ServiceLocator.Default
                .GetService<INavigationService>()
                .ShowToastAsync(Strings.Message_ShowSourceDetailsNotAvailable);
        }

        private bool CanShowSourceDetails(object parameter) {
            var balanceItem = parameter as BalanceItem;
            // The data template is checked first, and the source link is read only for items that
            // pass it.
            if (!GenericBalanceCompatibilityChecks.IsSourceLinkSupported(balanceItem)) {
                return false;
            }
            var admininistrationId = balanceItem.SourceLink.ObjectId;
            switch (admininistrationId.ClassId) {
                case "NUT_PATMENUDISH":
                case "MEDICAT_INFADMACT":
                case "MEDICAT_DEELLST":
                case "METINGEN_FLUIDOUT":
                case "METINGEN_FLUIDIN":
                    return true;
                default: return false;
            }
        }

        protected override IEnumerable<ISupportsDataProvider> GetDataProviders() {
            yield return this;
        }

        public Task<DataProvider> RetrieveDataProviderAsync() {
            // Each refresh wraps the same groups given at construction; nothing is fetched again.
            return Task.FromResult(DataProvider.CreateWithRetrievedStatus(_componentGroups));
        }
    }
}
