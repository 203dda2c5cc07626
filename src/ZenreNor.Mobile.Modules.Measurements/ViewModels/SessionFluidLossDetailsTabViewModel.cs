/*
 * Loads one session fluid loss by its reference and presents it as a tab with its description as
 * the title plus related action links. InitDataAsync first awaits the service caller from the
 * fluid repository and then awaits its execution before setting SessionFluidLoss. The setter also
 * refreshes ViewTitle. GetTabActionLinks builds links from the loaded record only. If no record
 * comes back, an error toast is shown and the tab is discarded and closed.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Modules.DDR.Publics.Models;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models;
using ZenreNor.Mobile.Modules.Measurements.Publics.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.ViewModels
{
    /// <summary>
    /// Sessionfluidloss details viewmodel.
    /// </summary>
    public class SessionFluidLossDetailsTabViewModel : TabViewModel
    {
        /// <summary>
        /// Unique identifier of the SessionFluidLoss.
        /// </summary>
        private readonly HiXObjectReference _sessionFluidLossId;

        /// <summary>
        /// Backing field for the <see cref="SessionFluidLoss"/> property.
        /// </summary>
        private ISessionFluidLoss _sessionFluidLoss;

        /// <inheritdoc />
        public SessionFluidLossDetailsTabViewModel(HiXObjectReference sessionFluidLossId)
        {
            // Storing the reference is all the constructor does; retrieval waits for
            // InitDataAsync.
            _sessionFluidLossId = sessionFluidLossId;
        }

        /// <summary>
        /// Retrieves the SessionFluidLoss.
        /// </summary>
        public ISessionFluidLoss SessionFluidLoss
        {
            get { return _sessionFluidLoss; }
            set
            {
                if (!Equals(_sessionFluidLoss, value))
                {
                    _sessionFluidLoss = value;
                    RaisePropertyChanged(nameof(SessionFluidLoss));
                    // ViewTitle reads this property, so its binding is refreshed here as well.
                    RaisePropertyChanged(nameof(ViewTitle));
                }
            }
        }

        /// <inheritdoc />
        public override string ViewTitle
        {
            // This yields null, not an empty string, while nothing is loaded or when the record
            // has no description.
            get { return SessionFluidLoss?.Description; }
        }

        /// <inheritdoc />
        protected override async Task InitDataAsync()
        {
            // Here the repository hands out the caller through a Task, so it takes two awaits: one
            // to get the caller and one to run it.
            var serviceCaller = await GetSessionFluidLossServiceCaller();
            var data = await serviceCaller.ExecuteAsync().WithActivityIndicatorAsync(this);
            SessionFluidLoss = data?.Result;
            if (SessionFluidLoss == null)
            {
                // A null result, whether the response or its Result is missing, ends in the error
                // toast and closing the tab.
                string toastMessage = ResourceService.GetResource("Measurements", "SessionFluidLossRetrievalFailed");
                await NavigationService.ShowToastAsync(toastMessage, true, 4000, ToastType.Error);
                await DiscardAndCloseAsync();
            }
        }

        /// <inheritdoc/>
        protected override IEnumerable<ActionLink> GetTabActionLinks()
        {
            // No links are produced before a successful load.
            if (SessionFluidLoss != null)
            {
                yield return ActionLinkFactory.Create("FluidLoss/DetailsView", SessionFluidLoss);

                if (SessionFluidLoss.Action?.CurrentActionObject?.ShowAction == true)
                {
                    yield return ActionLinkFactory.Create("Actions/ActionView", SessionFluidLoss.Action.ObjectId);
                }

                // With && binding before ||: if the first answer set has a non-void id, at least
                // two answer sets are needed. Otherwise one is enough. For example, a null
                // FirstAnswerSet with three answer sets shows the link.
                if (SessionFluidLoss.FirstAnswerSet?.ObjectId?.IsVoid == false
                    && SessionFluidLoss.AnswerSets?.Skip(1).Any() == true
                    || SessionFluidLoss.FirstAnswerSet?.ObjectId?.IsVoid != false
                    && SessionFluidLoss.AnswerSets?.Any() == true)
                {
                    yield return ActionLinkFactory.Create("AnswerSet/GetAnswerSetsView", SessionFluidLoss.AnswerSets.Cast<IAnswerSet>());
                }
            }
        }

        /// <summary>
        /// Retrieves the servicecaller for retrieving the sessionfluidloss.
        /// </summary>
        private Task<IServiceCaller<ISessionFluidLoss>> GetSessionFluidLossServiceCaller()
        {
            // Two name and path pairs are passed, each path built from
            // ApplicationInfo.ApplicationViewFolder plus "SessionFluidLoss".
            return RepositoryService.GetRepository<IFluidRepository>().GetSessionFluidLossServiceCaller(_sessionFluidLossId, 
                ("SessionFluidLoss2", ApplicationInfo.ApplicationViewFolder + "SessionFluidLoss"),
                ("SessionFluidLoss", ApplicationInfo.ApplicationViewFolder + "SessionFluidLoss"));
        }
    }
}
