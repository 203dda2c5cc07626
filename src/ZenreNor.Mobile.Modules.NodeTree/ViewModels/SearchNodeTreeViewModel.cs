using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.NodeTree.Publics.Models;
using ZenreNor.Mobile.Modules.NodeTree.Publics.Utilities;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.NodeTree.ViewModels
{
    /// <summary>
    /// The ViewModel of a search node tree.
    /// </summary>
    public class SearchNodeTreeViewModel : CollectionViewModel<IObjectModel>, ISupportsDataProvider
    {
        private INodeServiceCallersHolder _nodeServiceCallersHolder;

        /// <summary>
        /// The filter object.
        /// </summary>
        public INodeTreeContextObject FilterObject { get; }

        /// <summary>
        /// Indicates whether a search action is valid.
        /// </summary>
        private bool ShouldSearch => SearchCriteria.Length >= 2;

        /// <summary>
        /// The node, that has been selected.
        /// </summary>
        public INode SelectedNode { get; private set; }

        /// <summary>
        /// Initializes a new instance of <see cref="SearchNodeTreeViewModel"/>.
        /// </summary>
        /// <param name="filterObject">The <see cref="INodeTreeContextObject"/> that defines what kind of node tree is displayed.</param>
        /// <param name="nodeServiceCallersHolder">A <see cref="INodeServiceCallersHolder"/> for retrieving service call functions.</param>
        public SearchNodeTreeViewModel(INodeTreeContextObject filterObject, INodeServiceCallersHolder nodeServiceCallersHolder)
        {
            // Both dependencies are required; a null argument fails here rather than later inside
            // a search or a retrieval.
            FilterObject = filterObject ?? throw new ArgumentException($"{nameof(filterObject)} is null");
            _nodeServiceCallersHolder = nodeServiceCallersHolder ?? throw new ArgumentException($"{nameof(nodeServiceCallersHolder)} is null");
            // Starting from an empty string keeps ShouldSearch from reading Length on null before
            // any text is entered.
            SearchCriteria = string.Empty;

            Initialize();
        }

        /// <summary>
        ///     Sets up the <see cref="DataProvider" /> for a data retrieval action.
        /// </summary>
        public Task<DataProvider> RetrieveDataProviderAsync()
        {
            // Below two characters of search text no service call is made, so typing a single
            // letter leaves the list in its not-initiated state instead of querying the whole
            // tree.
            if (!ShouldSearch)
            {
                return Task.FromResult(DataProvider.CreateWithRetrievalNotInitiatedStatus());
            }
            else
            {
                // The service caller is built from the current SearchCriteria, so each retrieval
                // searches with whatever text is set at that moment.
                return Task.FromResult(DataProvider.CreateWithServiceCallerStatus(_nodeServiceCallersHolder.GetSearchNodesForContextObjectServiceCallerFunc(FilterObject.ObjectId, SearchCriteria)));
            }
        }

        private void Initialize()
        {
            // The activity indicator wraps the whole retrieval, so it stays visible until the
            // search call completes.
            SearchCommand = new Command(async obj => await RetrieveDataAsync().WithActivityIndicatorAsync(this));
            SelectionCommand = new AsyncCommand(async node => await NodeSelectedAsync((INode) node));
        }
        
        private Task NodeSelectedAsync(INode node)
        {
            // Nodes that need mandatory answers cannot be picked here; the user gets a toast and
            // the view stays open with SelectedNode unchanged.
            if (node.HasMandatoryAnswering)
            {
                return NavigationService.ShowToastAsync(ResourceService.GetResource("NodeTree", "NodeWithMandatoryAnsweringClicked_Message"));
            }
            
            // SelectedNode must be set before committing, because DetermineCommitResult returns it
            // as the result of the view.
            SelectedNode = node;
            return CommitAndCloseAsync();
        }

        protected override object DetermineCommitResult()
        {
            return SelectedNode;
        }

        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            // This view model is its own single data provider for the collection.
            yield return this;
        }
    }
}
