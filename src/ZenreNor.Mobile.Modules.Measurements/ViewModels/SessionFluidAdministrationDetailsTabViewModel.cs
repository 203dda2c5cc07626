/*
 * Loads one session fluid administration by its reference and turns it into a tab with a title and
 * a set of action links. The constructor only stores the reference; InitDataAsync fetches the
 * record through the fluid repository's service caller and sets SessionFluidAdministration, whose
 * setter refreshes the title binding. GetTabActionLinks reads the same property, so it yields
 * nothing until the load has succeeded. If the fetch gives no record, the user sees an error toast
 * and the tab is discarded and closed.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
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
    /// Sessionfluidadministration details view model.
    /// </summary>
    internal class SessionFluidAdministrationDetailsTabViewModel : TabViewModel
    {
        /// <summary>
        /// Unique identifier of the SessionFluidAdministration.
        /// </summary>
        private readonly HiXObjectReference _sessionFluidAdministrationId;

        /// <summary>
        /// Backing field for the <see cref="SessionFluidAdministration"/> property.
        /// </summary>
        private ISessionFluidAdministration _sessionFluidAdministration;

        /// <inheritdoc />
        public SessionFluidAdministrationDetailsTabViewModel(HiXObjectReference sessionFluidAdministrationId)
        {
            // Only the reference is kept here; nothing is fetched until InitDataAsync runs.
            _sessionFluidAdministrationId = sessionFluidAdministrationId;
        }

        /// <summary>
        /// Retrieves the SessionFluidAdministration.
        /// </summary>
        public ISessionFluidAdministration SessionFluidAdministration
        {
            get { return _sessionFluidAdministration; }
            set
            {
                // The equality check stops repeated notifications when the same instance is
                // assigned again.
                if (!Equals(_sessionFluidAdministration, value))
                {
                    _sessionFluidAdministration = value;
                    RaisePropertyChanged(nameof(SessionFluidAdministration));
                    // ViewTitle is computed from this property and has no field of its own, so
                    // bindings to it must be told to re-read it.
                    RaisePropertyChanged(nameof(ViewTitle));
                }
            }
        }

        /// <inheritdoc />
        public override string ViewTitle
        {
            get
            {
                // Before loading, or after a failed load, the title is an empty string rather than
                // null.
                if (SessionFluidAdministration == null)
                {
                    return string.Empty;
                }

                StringBuilder titleBuilder = new StringBuilder(SessionFluidAdministration.Description);
                if (SessionFluidAdministration?.FluidAdministrationDefinition?.IsOldPDMSObject == true)
                {
                    titleBuilder.Append("/" + SessionFluidAdministration.Description);
                }

                return titleBuilder.ToString();
            }
        }

        /// <inheritdoc />
        protected override async Task InitDataAsync()
        {
            // The null-conditional on data covers a call that returns no response object as well
            // as one whose Result is null.
            var data = await GetSessionFluidAdministrationServiceCaller().ExecuteAsync().WithActivityIndicatorAsync(this);
            SessionFluidAdministration = data?.Result;
            if (SessionFluidAdministration == null)
            {
                // A missing record is treated as fatal for the tab: the error toast is shown
                // first, then the tab is discarded so no empty view stays open.
                string toastMessage = ResourceService.GetResource("Measurements", "SessionFluidAdministrationRetrievalFailed");
                await NavigationService.ShowToastAsync(toastMessage, true, 4000, ToastType.Error);
                await DiscardAndCloseAsync();
            }
        }

        /// <inheritdoc/>
        protected override IEnumerable<ActionLink> GetTabActionLinks()
        {
            // Without a loaded record no links are produced, because every link below is built
            // from its contents.
            if (SessionFluidAdministration != null)
            {
                yield return ActionLinkFactory.Create("FluidAdministration/DetailsView", SessionFluidAdministration);

                // Comparing with true makes a missing Action or CurrentActionObject count as not
                // shown.
                if (SessionFluidAdministration.Action?.CurrentActionObject?.ShowAction == true)
                {
                    yield return ActionLinkFactory.Create("Actions/ActionView", SessionFluidAdministration.Action.ObjectId);
                }

                // The && clauses bind before ||. The link appears when the first answer set has a
                // non-void id and there are at least two answer sets, or when the first answer set
                // or its id is missing or void and there is at least one. Example: a valid first
                // answer set and a single entry in AnswerSets gives false on both sides, so no
                // link.
                if (SessionFluidAdministration.FirstAnswerSet?.ObjectId?.IsVoid == false 
                    && SessionFluidAdministration.AnswerSets?.Skip(1).Any() == true 
                    || SessionFluidAdministration.FirstAnswerSet?.ObjectId?.IsVoid != false 
                    && SessionFluidAdministration.AnswerSets?.Any() == true)
                {
                    yield return ActionLinkFactory.Create("AnswerSet/GetAnswerSetsView", SessionFluidAdministration.AnswerSets.Cast<IAnswerSet>());
                }            }
        }

        /// <summary>
        /// Retrieves the servicecaller for retrieving the SessionFluidAdministration.
        /// </summary>
        private IServiceCaller<ISessionFluidAdministration> GetSessionFluidAdministrationServiceCaller()
        {
            // The repository gets the stored reference together with a name and a view path built
            // from ApplicationInfo.ApplicationViewFolder.
            return RepositoryService.GetRepository<IFluidRepository>().GetSessionFluidAdministrationServiceCaller(_sessionFluidAdministrationId, "SessionFluidAdministration", ApplicationInfo.ApplicationViewFolder+"SessionFluidAdministration");
        }
    }
}
