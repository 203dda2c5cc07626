using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.NodeTree.Models;
using ZenreNor.Mobile.Modules.NodeTree.Publics.Enumerations;
using ZenreNor.Mobile.Modules.NodeTree.Publics.Models;
using ZenreNor.Mobile.Modules.NodeTree.Publics.Utilities;
using ZenreNor.Mobile.Modules.NodeTree.Utilities;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Extensions;

namespace ZenreNor.Mobile.Modules.NodeTree.ViewModels
{
	/// <summary>
	/// The view model handling the node tree functionalities.
	/// </summary>
	public class NodeTreeViewModel : ViewModel
	{
		#region Properties

		/// <summary>
		/// The command used to navigate to the search page to search nodes.
		/// </summary>
		public Command NavigateToSearchPageCommand { get; private set; }

		private List<ITopNode> _topNodes;
		/// <summary>
		/// The top nodes.
		/// </summary>
		public List<ITopNode> TopNodes
		{
			get { return _topNodes; }
			set
			{
				_topNodes = value;

				RaisePropertyChanged(nameof(TopNodes));
			}
		}

		/// <summary>
		/// All the selected nodes.
		/// </summary>
		public List<IBaseSubNode> AllSelectedNodes
		{
			get
			{
				// Each top node appends its selected nodes to the list it is handed; an unloaded
				// tree gives an empty list.
				var selectedNodes = new List<IBaseSubNode>();

				if (TopNodes == null)
				{
					return selectedNodes;
				}

				foreach (var topNode in TopNodes)
				{
					selectedNodes = topNode.GetSelectedNodes(selectedNodes);
				}

				return selectedNodes;
			}
		}

		private int _selectedIndex = -1;
		/// <summary>
		/// The selected index of the top nodes.
		/// </summary>
		public int SelectedIndex
		{
			get { return _selectedIndex; }
			set
			{
				// The picker writes the index it was given back: only a new index loads its top
				// node's sub nodes, else a second load registers the nodes twice and a node that the
				// request holds is checked on the nodes not shown.
				if (_selectedIndex == value)
				{
					return;
				}

				_selectedIndex = value;

				RaisePropertyChanged(nameof(SelectedIndex));

				// Loading runs on a background task and is not awaited, so the setter returns
				// before the sub nodes arrive; setting an index with no top nodes throws inside
				// that task, not in the setter.
				Task.Run(async () => await GetNodesForSelectedTopNodeForForFilterObjectAsync(SelectedTopNode));
			}
		}

		/// <summary>
		/// The selected top node.
		/// </summary>
		public ITopNode SelectedTopNode
		{
			// Throws when TopNodes is empty or SelectedIndex is out of range; callers must set the
			// index only after TopNodes is loaded.
			get { return TopNodes[SelectedIndex]; }
		}

		/// <summary>
		/// The command used for clicking on a node.
		/// </summary>
		public ICommand NodeClickCommand { get; private set; }

		/// <summary>
		/// The command used for opening all selected nodes.
		/// </summary>
		public ICommand OpenSelectedNodesCommand { get; private set; }

		/// <summary>
		/// Whether there are any nodes selected.
		/// </summary>
		public bool HasSelectedMinimumNumberOfNodes
		{
			get { return NumberOfNodesSelected > 0; }
		}

		/// <summary>
		/// The number of nodes selected.
		/// </summary>
		public int NumberOfNodesSelected
		{
			get
			{
				// Only ISubNode entries count, so selected parent or group nodes are not counted;
				// the unmatched server objects are added on top.
				int number = AllSelectedNodes.Count(node => node is ISubNode);
				if (_nodeContentObjects != null)
				{
					// Counts leaves only: a content object with children contributes its
					// children's leaves, not itself. Example: one parent with two leaf children
					// plus one single leaf gives 3.
					number += DetermineNumberOfNodeContentObjectsRecursively(_nodeContentObjects, 0);
				}

				return number;
			}
		}

		/// <summary>
		/// The filter context object holding the id of the editor.
		/// </summary>
		public INodeTreeContextObject FilterObject { get; }

		private INodeServiceCallersHolder _nodeServiceCallersHolder;

		/// <summary>
		/// Type indicating whether there can be searched for nodes.
		/// </summary>
		public bool CanSearch { get; private set; }
		#endregion

		#region Fields

		private List<INodeContentObject> _nodeContentObjects;
		private List<IBaseSubNode> _selectedBaseSubNodesOnServer;
		private List<INodeContentObject> _selectedNodesWithPendingDeletion;
		private readonly SemaphoreSlim _subNodesLoadingSemaphore = new SemaphoreSlim(1, 1);

		#endregion

		#region Constructors

		/// <summary>
		/// Creates a new instance of <see cref="NodeTreeViewModel"/>
		/// </summary>
		/// <param name="filterObject">The editor filter context object.</param>
		/// <param name="nodeServiceCallerHolder">The holder of service callers.</param>
		public NodeTreeViewModel(INodeTreeContextObject filterObject, INodeServiceCallersHolder nodeServiceCallerHolder)
		{
			FilterObject = filterObject ?? throw new ArgumentException($"{nameof(filterObject)} is null");
			_nodeServiceCallersHolder = nodeServiceCallerHolder ?? throw new ArgumentException($"{nameof(nodeServiceCallerHolder)} is null");
			// The holder factory is a shared singleton; it is cleared so holders from a previous
			// tree do not mark nodes as already selected here.
			NodeObjectHolderFactory.Instance.Clear();
			Initialize();
		}

		/// <summary>
		/// Initializes the view model.
		/// </summary>
		private void Initialize()
		{
			Mode = ViewModelMode.Modal;

			NodeClickCommand = new Command(async (obj) => await SelectNodeAsync(obj as IBaseSubNode), (obj) => CanSelectNode(obj as IBaseSubNode));
			OpenSelectedNodesCommand = new AsyncCommand(async (obj) => await OpenSelectedNodesAsync().WithActivityIndicatorAsync(this));
			NavigateToSearchPageCommand = new Command(async (obj) => await OpenSearchNodesViewAsync());

			_selectedBaseSubNodesOnServer = new List<IBaseSubNode>();
		}
		#endregion

		#region Node Selection

		/// <summary>
		/// Opens the search nodes view and returns the selected nodes
		/// </summary>
		private async Task OpenSearchNodesViewAsync()
		{
			if (!CanSearch)
			{
				return;
			}

			INode selectedNodes = await ActionLink.ExecuteAsync<INode>("NodeTree/ShowSearchNodeTreeView", FilterObject, _nodeServiceCallersHolder);

			if (selectedNodes == null)
			{
				return;
			}
			if (IsAlreadySelected(selectedNodes))
			{
				return;
			}

			await SelectNodeAsync(selectedNodes);
		}

		/// <summary>
		/// Indicates whether the provided node is already selected.
		/// </summary>
		/// <param name="node">The <see cref="INode"/> to check.</param>
		/// <returns><b>true</b> if the node is already selected, otherwise <b>false</b>.</returns>
		private bool IsAlreadySelected(INode node) => NodeObjectHolderFactory.Instance.GetOrCreateNodeObjectHolderForNodeObject(node
			.NodeObject)
			.BaseSubNodes
			.Any(subNode => subNode.NodeSelection == NodeSelection.Selected);

		/// <summary>
		/// Adds the selected node to the filter object.
		/// </summary>
		/// <param name="node">The node to add to the filter object.</param>
		private async Task SelectNodeAsync(INode node)
		{
			// The searched node is added on the server straight away, then the content objects are
			// reloaded so the tree reflects the new selection.
			if ((await _nodeServiceCallersHolder.AddNodeObjectToFilterObjectServiceCallerFunc(FilterObject.ObjectId, node.NodeObject.ObjectId).ExecuteAsync()).Result)
			{
				await GetSelectedNodeContentObjectsAsync();
				// Only nodes already loaded in the tree can be marked; the rest stay in
				// _nodeContentObjects and are counted separately.
				ExecuteNodeClickedOnBaseSubNodeBasedOnNodeContentObjects(_nodeContentObjects);

				await NavigationService.ShowToastAsync(string.Format(ResourceService.GetResource("NodeTree", "SearchedNodeAdded_Message"), node.Description), true);
			}
		}

		/// <summary>
		/// Selects a node.
		/// </summary>
		/// <param name="selectedNode">The selected node.</param>
		/// <returns>The <see cref="Task"/>.</returns>
		private async Task SelectNodeAsync(IBaseSubNode selectedNode)
		{
			if (selectedNode == null)
			{
				return;
			}

			if (selectedNode.HasMandatoryAnswering)
			{
				await NavigationService.ShowToastAsync(ResourceService.GetResource("NodeTree", "NodeWithMandatoryAnsweringClicked_Message"), true);
			}
			else
			{
				selectedNode.ExecuteNodeClicked();
			}
			
			RaisePropertyChanged(nameof(NumberOfNodesSelected));
		}

		#endregion

		#region Override

		protected override async Task InitializeDataAsync()
		{
			Task getSelectedNodeContentObjectsAsyncTask = GetSelectedNodeContentObjectsAsync();
			Task getTopNodesAsyncTask = GetTopNodesAsync();
			Task determineCanSearchAsyncTask = DetermineCanSearchAsync();
			// The three loads run in parallel; none depends on another's result.
			await Task.WhenAll(getSelectedNodeContentObjectsAsyncTask, getTopNodesAsyncTask, determineCanSearchAsyncTask).WithActivityIndicatorAsync(this);

			// Set after TopNodes is loaded, which triggers loading the first top node's sub nodes.
			SelectedIndex = 0;
		}

		protected override async void OnInitialized()
		{
			base.OnInitialized();
			RaisePropertyChanged("CanSearch");

			// Only the topmost pending node of a branch is collected; its children are not listed
			// separately because the parent's deletion covers them.
			_selectedNodesWithPendingDeletion = GetNodesWithPendingDeletion(_nodeContentObjects ?? new List<INodeContentObject>());

			if (_selectedNodesWithPendingDeletion.Any())
			{
				const string removeResourceKey = "RemoveCommand";
				string removeCommandText = ResourceService.GetResource("Commands", removeResourceKey);

				const string cancelResourceKey = "CancelCommand";
				string cancelCommandText = ResourceService.GetResource("Commands", cancelResourceKey);

				string title = ResourceService.GetResource("NodeTree", "PendingDeletion_Title");
				// Choosing remove deletes the pending nodes and keeps the screen open; cancelling
				// discards and closes it.
				if (await NavigationService.DisplayAlertAsync(title, string.Join(", ", _selectedNodesWithPendingDeletion.Select(x => ((ObjectModel)x)["Description"].DisplayValue)), removeCommandText, cancelCommandText))
				{
					await DeleteNodesWithPendingDeletionAsync().WithActivityIndicatorAsync(this);
				}
				else
				{
					await DiscardAndCloseAsync();
				}
			}
		}

		#endregion

		#region Get data

		private async Task DetermineCanSearchAsync()
		{
			// Only whether the search service is available is checked here, so no filter arguments
			// are passed.
			CanSearch = await _nodeServiceCallersHolder.GetSearchNodesForContextObjectServiceCallerFunc(null, null).IsAvailableAsync();
		}

		/// <summary>
		/// Gets the top nodes for the model.
		/// </summary>
		/// <returns>A <see cref="Task"/>.</returns>
		private async Task GetTopNodesAsync()
		{
			ServiceCallResult<IEnumerable<ITopNode>> serviceCallResult = await _nodeServiceCallersHolder.GetTopNodesForFilterObjectServiceCallerFunc(FilterObject.ObjectId).ExecuteAsync();

			if (serviceCallResult.DidExecute)
			{
				TopNodes = serviceCallResult.Result.ToList();
			}
			else
			{
				// Set through the field so no property change is raised; the view keeps an empty
				// tree.
				_topNodes = new List<ITopNode>();
			}
		}

		/// <summary>
		/// Gets the node content objects currently existing in the filter object.
		/// </summary>
		/// <returns>The <see cref="Task"/>.</returns>
		private async Task GetSelectedNodeContentObjectsAsync()
		{
			ServiceCallResult<IEnumerable<IObjectModel>> serviceCallResult = await _nodeServiceCallersHolder.GetNodeContentObjectsServiceCallerFunc(FilterObject.ObjectId).ExecuteAsync();

			if (serviceCallResult.DidExecute)
			{
				// On a failed call the previous list is kept; if none was loaded it stays null,
				// which the callers guard against.
				_nodeContentObjects = serviceCallResult.Result.Cast<INodeContentObject>().ToList();
			}
		}

		/// <summary>
		/// Gets all the nodes with pending deletion including the children of those nodes.
		/// </summary>
		/// <param name="nodeContentObjects">The nodes to get the nodes with pending deletion for.</param>
		private List<INodeContentObject> GetNodesWithPendingDeletion(IEnumerable<INodeContentObject> nodeContentObjects)
		{
			var pendingDeletionNodes = new List<INodeContentObject>();

			foreach (INodeContentObject nodeContentObject in nodeContentObjects)
			{
				if (nodeContentObject.IsPendingDeletion)
				{
					pendingDeletionNodes.Add(nodeContentObject);
				}
				else if (nodeContentObject.HasChildren)
				{
					pendingDeletionNodes.AddRange(GetNodesWithPendingDeletion(nodeContentObject.Children));
				}
			}

			return pendingDeletionNodes;
		}

		#endregion

		#region Selecting nodes

		/// <summary>
		/// Sub nodes of a top node are fetched only the first time that top node is shown; a
		/// non-null SubNodes skips the service call, so later tab switches reuse the loaded tree.
		/// </summary>
		private async Task GetNodesForSelectedTopNodeForForFilterObjectAsync(ITopNode selectedTopNode)
		{
			await _subNodesLoadingSemaphore.WaitAsync();
			try
			{
				if (selectedTopNode.SubNodes == null)
				{
					IServiceCaller<IEnumerable<INode>> getNodesForNodeForFilterObjectServiceCaller = _nodeServiceCallersHolder.GetNodesForNodeForForFilterObjectServiceCallerFunc(FilterObject.ObjectId, selectedTopNode.ObjectId);
					await selectedTopNode.SetSubNodesAsync(getNodesForNodeForFilterObjectServiceCaller).WithActivityIndicatorAsync(this);
					// Runs after the sub nodes are loaded, because server content objects can only be
					// matched to a node once it exists; unmatched ones are kept for a later top node.
					ExecuteNodeClickedOnBaseSubNodeBasedOnNodeContentObjects(_nodeContentObjects);
					// Re-sends the change for every selected node, including ones in other top nodes,
					// so holders shared between several sub nodes refresh their state.
					TriggerSelectedNodes(AllSelectedNodes);
				}
			}
			finally
			{
				_subNodesLoadingSemaphore.Release();
			}
		}

		/// <summary>
		/// This will execute the 'NodeClicked' event on the corresponding <see cref="BaseSubNode"/>, corresponding with the provided <see cref="INodeContentObject"/>.
		/// The <see cref="BaseSubNode"/> must already be loaded. The 'service loaded' - node content objects can contain nodes that should not be shown anymore due to precondition rules.
		/// In this case do not execute the 'NodeClicked' event.
		/// </summary>
		/// <param name="nodeContentObjects">The node content objects to execute the 'NodeClicked' event for.</param>
		private void ExecuteNodeClickedOnBaseSubNodeBasedOnNodeContentObjects(IEnumerable<INodeContentObject> nodeContentObjects)
		{
			List<INodeContentObject> nodeContentObjectsNotLoaded = new List<INodeContentObject>();
			foreach (INodeContentObject nodeContentObject in nodeContentObjects ?? Enumerable.Empty<INodeContentObject>())
			{
				// Only the first sub node of the holder is clicked; the same node object can
				// appear under several parents but is treated as selected once.
				var correspondingBaseSubNode = NodeObjectHolderFactory.Instance.GetOrCreateNodeObjectHolderForNodeObject(nodeContentObject.NodeObject).BaseSubNodes.FirstOrDefault();

				// can be possible if the node is no longer shown due to precondition rules.
				if (correspondingBaseSubNode != null)
				{
					if (correspondingBaseSubNode.NodeSelection != NodeSelection.Selected)
					{
						// Clicking toggles, so an already selected node is skipped to avoid
						// deselecting it.
						correspondingBaseSubNode.ExecuteNodeClicked();
					}

					// Recorded as present on the server so a later commit neither adds it again
					// nor misses its deletion when it is deselected.
					if (!_selectedBaseSubNodesOnServer.Contains(correspondingBaseSubNode))
					{
						_selectedBaseSubNodesOnServer.Add(correspondingBaseSubNode);
					}
				}
				else
				{
					nodeContentObjectsNotLoaded.Add(nodeContentObject);
				}
			}

			// keep the nodes that where not loaded yet in _nodeContentObjects. The user might trigger that the node must be loaded.
			_nodeContentObjects = nodeContentObjectsNotLoaded;

			RaisePropertyChanged(nameof(NumberOfNodesSelected));
		}

		private void TriggerSelectedNodes(List<IBaseSubNode> selectedNodes)
		{
			foreach (IBaseSubNode selectedNode in selectedNodes)
			{
				selectedNode.NodeObjectHolder.SendSubNodeChanged(selectedNode);
			}
		}

		/// <summary>
		/// Determines whether the node can be selected.
		/// </summary>
		/// <param name="node">The node to check.</param>
		/// <returns><b>true</b> if the node can be selected, otherwise <b>false</b>.</returns>
		private bool CanSelectNode(IBaseSubNode node) => node != null && node.CanBeSelected && !node.NodeObjectHolder.NodeIsSelectedInGroupWithSubNodesNotSelectable(node);
		#endregion

		#region Open nodes

		/// <summary>
		/// Open all selected nodes.
		/// </summary>
		private async Task OpenSelectedNodesAsync()
		{
			if (!HasSelectedMinimumNumberOfNodes)
			{
				await ShowSelectMinimumNumberOfNodesErrorAsync();
				return;
			}

			// Changes are synced before the review screen opens, so it shows the server state.
			await AddAndDeleteNodesAsync();

			INodeTreeSelectedNodesResult nodeTreeSelectedNodesResult =
				await ActionLink.ExecuteAsync<INodeTreeSelectedNodesResult>("NodeTree/ShowNodeTreeSelectedNodesView", FilterObject, _nodeServiceCallersHolder, _nodeContentObjects);

			await HandleNodeTreeSelectedNodesResult(nodeTreeSelectedNodesResult);
		}

		private async Task ShowSelectMinimumNumberOfNodesErrorAsync()
		{
			await NavigationService.ShowToastAsync(ResourceService.GetResource("NodeTree", "SelectMinimumNumberOfNodes_Error"), true);
		}

		private async Task HandleNodeTreeSelectedNodesResult(INodeTreeSelectedNodesResult nodeTreeSelectedNodesResult)
		{
			if (nodeTreeSelectedNodesResult.HasConfirmed)
			{
				await CommitAndCloseAsync();
			}
			// work on a heap of copies of the base sub nodes. Note that we cannot use the base sub nodes themselves because a node can be deleted even if it is already added.
			else if (nodeTreeSelectedNodesResult.HasNodesDeleted)
			{
				// After deletions on the review screen the server set is rebuilt from what is
				// still selected, so the next commit does not delete those nodes again.
				_selectedBaseSubNodesOnServer = AllSelectedNodes.ToList();
				RaisePropertyChanged(nameof(NumberOfNodesSelected));
			}
		}

		protected override async Task CommitAsync(CommitViewModelEventArgs e)
		{
			if (!HasSelectedMinimumNumberOfNodes)
			{
				await ShowSelectMinimumNumberOfNodesErrorAsync();
				// Cancelling keeps the screen open when nothing is selected.
				e.Cancel = true;
				return;
			}

			Task<IEnumerable<ServiceCallResult<bool>>> addAndDeleteNodesTask = AddAndDeleteNodesAsync();
			await addAndDeleteNodesTask.WithActivityIndicatorAsync(this);
			if (addAndDeleteNodesTask.Result.Any(result => !result.DidExecute || !result.Result))
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Calls the functions to add all the selected base sub nodes which are not added yet on the client/server, and delete all the selected nodes which are not selected anymore on the client/server.
		/// </summary>
		/// <returns>The <see cref="Task"/>.</returns>
		private async Task<IEnumerable<ServiceCallResult<bool>>> AddAndDeleteNodesAsync()
		{
			// Adds run before deletes; the delete pass then sees the nodes just added and removes
			// none of them unless they are deselected.
			List<IBaseSubNode> selectedNodes = DetermineSelectedNodesForServiceCall(AllSelectedNodes);

			List<ServiceCallResult<bool>> serviceCallResults = await GetAddSelectedNodesToFilterObjectAsync(selectedNodes);
			serviceCallResults = serviceCallResults.Concat(await GetDeleteSelectedNodesToFilterObjectAsync()).ToList();

			return serviceCallResults;
		}

		/// <summary>
		/// Determines which nodes should be checked on the server if they for example should be added or deleted.
		/// This is determined based on all selected base sub nodes. The selected node can be or have children.
		/// The children are not going to be checked on the server. Only the parent should be checked.
		/// </summary>
		/// <param name="selectedNodes">The list of selected nodes to determine the correct nodes for the service call on.</param>
		/// <returns>The list of nodes that should be checked on the server.</returns>
		private List<IBaseSubNode> DetermineSelectedNodesForServiceCall(List<IBaseSubNode> selectedNodes)
		{
			var selectedBaseSubNodes = new List<IBaseSubNode>();
			foreach (IBaseSubNode selectedBaseSubNode in selectedNodes)
			{
				bool addToSelectedBaseSubNodes = true;

				// determine if selectedBaseSubNode is a parent of a node and thus it should not be added to the collection.
				foreach (IBaseSubNode baseSubNode in selectedBaseSubNode.NodeObjectHolder.BaseSubNodes)
				{
					if (baseSubNode.ParentSubNode != null && selectedNodes.Contains(baseSubNode.ParentSubNode))
					{
						addToSelectedBaseSubNodes = false;
						break;
					}
				}

				// only add the base sub node if it is selected and not a parent of a node
				if (addToSelectedBaseSubNodes)
				{
					selectedBaseSubNodes.Add(selectedBaseSubNode);
				}
			}

			return selectedBaseSubNodes;
		}

		/// <summary>
		/// Gets all the IServiceCallers of nodes that should be added to the client/server.
		/// </summary>
		/// <param name="selectedBaseSubNodes">The selected nodes.</param>
		/// <returns>The list of <see cref="ServiceCallResult{bool}"/>.</returns>
		private async Task<List<ServiceCallResult<bool>>> GetAddSelectedNodesToFilterObjectAsync(List<IBaseSubNode> selectedBaseSubNodes)
		{
			var allAddedNodeObjects = new List<ServiceCallResult<bool>>();

			foreach (IBaseSubNode baseSubNode in selectedBaseSubNodes)
			{
				// don't call the service if the client and server are synced.
				if (!_selectedBaseSubNodesOnServer.Contains(baseSubNode))
				{
					ServiceCallResult<bool> addNodeObjectToFilterObject = await _nodeServiceCallersHolder.AddNodeObjectToFilterObjectServiceCallerFunc(FilterObject.ObjectId, baseSubNode.NodeObjectHolder.ObjectId)
						.ExecuteAsync();
					allAddedNodeObjects.Add(addNodeObjectToFilterObject);

					// Recorded only when the service call succeeded, so a failed add is retried
					// on the next sync.
					if (addNodeObjectToFilterObject.DidExecute && addNodeObjectToFilterObject.Result)
					{
						_selectedBaseSubNodesOnServer.Add(baseSubNode);
					}
				}
			}

			return allAddedNodeObjects;
		}

		/// <summary>
		/// Gets all <see cref="IServiceCaller"/>s of nodes that should be deleted in the client/server.
		/// </summary>
		/// <returns>The list of <see cref="ServiceCallResult{bool}"/>.</returns>
		private async Task<List<ServiceCallResult<bool>>> GetDeleteSelectedNodesToFilterObjectAsync()
		{
			var allDeletedNodeObjects = new List<ServiceCallResult<bool>>();

			// Iterates over a copy because matching entries are removed from the list inside the
			// loop.
			foreach (IBaseSubNode baseSubNode in _selectedBaseSubNodesOnServer.ToList())
			{
				// Only nodes the user has deselected are deleted; a partially selected or selected
				// node stays on the server.
				if (baseSubNode.NodeSelection.Equals(NodeSelection.NotSelected))
				{
					ServiceCallResult<bool> deleteNodeObjectFromFilterObject = await _nodeServiceCallersHolder.DeleteNodeObjectFromFilterObjectServiceCallerFunc(FilterObject.ObjectId, baseSubNode.NodeObjectHolder.ObjectId)
						.ExecuteAsync();
					allDeletedNodeObjects.Add(deleteNodeObjectFromFilterObject);

					_selectedBaseSubNodesOnServer.Remove(baseSubNode);
				}
			}

			return allDeletedNodeObjects;
		}

		/// <summary>
		/// Delete all nodes with pending deletion on the client/server.
		/// </summary>
		/// <returns>The list of <see cref="ServiceCallResult{bool}"/>.</returns>
		private async Task<List<ServiceCallResult<bool>>> DeleteNodesWithPendingDeletionAsync()
		{
			var allDeletedNodeObjects = new List<ServiceCallResult<bool>>();

			foreach (INodeContentObject nodeObject in _selectedNodesWithPendingDeletion)
			{
				ServiceCallResult<bool> deleteNodeObjectFromFilterObject = await _nodeServiceCallersHolder.DeleteNodeObjectFromFilterObjectServiceCallerFunc(FilterObject.ObjectId, nodeObject.NodeObject.ObjectId)
					.ExecuteAsync();

				// Remove the node with pending deletion and delete the content. The UI is async so we only need to manipulate the local _nodeContentObjects
				_nodeContentObjects.Remove(nodeObject);

				allDeletedNodeObjects.Add(deleteNodeObjectFromFilterObject);
			}

			RaisePropertyChanged(nameof(NumberOfNodesSelected));

			return allDeletedNodeObjects;
		}

		/// <summary>
		/// Determines the number of node content objects that are can be on multiple levels with <see cref="INodeContentObject.HasChildren"/> equal to true.
		/// </summary>
		/// <param name="nodeContentObjects">The node content objects to check.</param>
		/// <param name="number">The number of nodes.</param>
		/// <returns>The total number of <see cref="INodeContentObject"/>.</returns>
		private int DetermineNumberOfNodeContentObjectsRecursively(IEnumerable<INodeContentObject> nodeContentObjects, int number)
		{
			foreach (INodeContentObject nodeContentObject in nodeContentObjects)
			{
				if (nodeContentObject.HasChildren)
				{
					number = DetermineNumberOfNodeContentObjectsRecursively(nodeContentObject.Children, number);
				}
				else
				{
					number++;
				}
			}

			return number;
		}
		#endregion

		protected override object DetermineCommitResult()
		{
			// !important: this is needed to prevent the discard alert from being shown, because the content object might already have been removed.
			return true;
		}

		protected override object DetermineDiscardResult()
		{
			return false;
		}

		protected override async Task DiscardAsync(DiscardViewModelEventArgs e)
		{
			// Pending changes are still sent to the server on discard, because searched nodes were
			// already added there and the server state must match the tree.
			await AddAndDeleteNodesAsync().WithActivityIndicatorAsync(this);
			await base.DiscardAsync(e);
		}
	}
}
