/*
 * Backs an editable list of the node content objects selected for a filter object, loaded through
 * a data provider, where the user can open, delete or confirm entries. Taps are sent as a
 * NodeContentObjectHolderSelectedMessage that this instance also subscribes to, so selection
 * returns through the messaging service into ExecuteNodeContentObjectClickedAsync. Deletion and
 * commit both insist that at least one node stays selected, and commit first opens every
 * unanswered mandatory questionnaire and reloads the list before deciding.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.NodeTree.Messages;
using ZenreNor.Mobile.Modules.NodeTree.Models;
using ZenreNor.Mobile.Modules.NodeTree.Publics.Models;
using ZenreNor.Mobile.Modules.NodeTree.Publics.Utilities;
using ZenreNor.Mobile.Modules.NodeTree.Utilities;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.NodeTree.ViewModels
{
	public class NodeTreeSelectedNodesViewModel : CollectionViewModel<IBaseNodeContentObjectHolder>, ISupportsDataProvider
	{
		private ObservableCollection<IBaseNodeContentObjectHolder> _nodeContentObjects;
		private readonly INodeServiceCallersHolder _nodeServiceCallersHolder;
		/// <summary>
		/// Set once any delete succeeds and reported only through the discard result.
		/// </summary>
		private bool _hasNodesDeleted;
		/// <summary>
		/// Supplied by the caller and edited in place: a deleted object without sub nodes is
		/// removed from it.
		/// </summary>
		private readonly List<INodeContentObject> _initialNodeContentObjects;

		public ObservableCollection<IBaseNodeContentObjectHolder> NodeContentObjects
		{
			get => _nodeContentObjects;
			set
			{
				_nodeContentObjects = value;
				RaisePropertyChanged(nameof(NodeContentObjects));
			}
		}

		public INodeTreeContextObject FilterObject { get; }

		public AsyncCommand DeleteCommand { get; set; }

		/// <summary>
		/// True with one or more items; commit is cancelled with an alert when it is false.
		/// </summary>
		private bool HasSelectedMinimumNumberOfNodes => NodeContentObjects.Count >= 1;

		public NodeTreeSelectedNodesViewModel(INodeTreeContextObject filterObject, INodeServiceCallersHolder nodeServiceCallersHolder, List<INodeContentObject> initialNodeContentObjects)
		{
			FilterObject = filterObject ?? throw new ArgumentException($"{nameof(filterObject)} is null");
			_nodeServiceCallersHolder = nodeServiceCallersHolder ?? throw new ArgumentException($"{nameof(nodeServiceCallersHolder)} is null");
			_initialNodeContentObjects = initialNodeContentObjects;

			Initialize();

			SelectionCommand = new Command(obj =>
			{
				if (obj is IBaseNodeContentObjectHolder nodeContentObjectHolder)
				{
					MessagingService.Send(new NodeContentObjectHolderSelectedMessage(nodeContentObjectHolder), this);
				}
			});
			DeleteCommand = new AsyncCommand(async obj => await DeleteNodeContentObjectAsync(obj as IBaseNodeContentObjectHolder), obj => CanDeleteNodeContentObject(obj));
		}

		private void Initialize()
		{
			Mode = ViewModelMode.Editing;
			// Subscribing here means this instance reacts to its own SelectionCommand messages as
			// well as those of any other sender; Dispose removes the subscription.
			MessagingService.Subscribe<NodeContentObjectHolderSelectedMessage>(this, async obj => await ExecuteNodeContentObjectClickedAsync(obj.SelectedNodeContentObject));
		}

		public Task<DataProvider> RetrieveDataProviderAsync()
		{
			// The same service caller func used for reloading feeds the provider, with
			// CreateNodeContentObjects turning its raw result into holders.
			return Task.FromResult(DataProvider.CreateWithServiceCallerStatus(_nodeServiceCallersHolder.GetNodeContentObjectsServiceCallerFunc(FilterObject.ObjectId), CreateNodeContentObjects));
		}

		private Task<object> CreateNodeContentObjects(object dataSource)
		{
			// Each item must be an INodeContentObject, as the cast in the projection throws an
			// InvalidCastException otherwise.
			IEnumerable<IObjectModel> nodeContentObjects = (IEnumerable<IObjectModel>)dataSource;
			NodeContentObjects = new ObservableCollection<IBaseNodeContentObjectHolder>(nodeContentObjects
					.Select(nodeContentObject => NodeContentObjectHolderFactory.GetNodeContentObjectHolderForNodeContentObject((INodeContentObject)nodeContentObject)));

			return Task.FromResult<object>(NodeContentObjects);
		}

		private async Task GetNodeContentObjectsAsync()
		{
			ServiceCallResult<IEnumerable<IObjectModel>> getNodeContentObjectsResult = await _nodeServiceCallersHolder.GetNodeContentObjectsServiceCallerFunc(FilterObject.ObjectId).ExecuteAsync();
			// If the call did not execute, the current list is kept unchanged.
			if (getNodeContentObjectsResult.DidExecute)
			{
				IEnumerable<IObjectModel> nodeContentObjects = getNodeContentObjectsResult.Result;
				NodeContentObjects = new ObservableCollection<IBaseNodeContentObjectHolder>(nodeContentObjects
					.Select(nodeContentObject => NodeContentObjectHolderFactory.GetNodeContentObjectHolderForNodeContentObject((INodeContentObject) nodeContentObject)));
			}
		}

		private async Task ExecuteNodeContentObjectClickedAsync(IBaseNodeContentObjectHolder nodeContentObject)
		{
			await nodeContentObject.ExecuteNodeContentObjectClicked(NodeContentObjects);
		}

		protected override object DetermineDiscardResult()
		{
			return new NodeTreeSelectedNodesResult() { HasNodesDeleted = _hasNodesDeleted };
		}

		protected override object DetermineCommitResult()
		{
			return new NodeTreeSelectedNodesResult()
			{
				HasConfirmed = true
			};
		}

		private bool CanDeleteNodeContentObject(object obj)
		{
			return obj is IBaseNodeContentObjectHolder objectHolder && objectHolder.CanBeDeleted;
		}

		private async Task DeleteNodeContentObjectAsync(IBaseNodeContentObjectHolder nodeContentObject)
		{
			// Deleting is refused while only one item is listed: with a count of 1 the alert is
			// shown and no service call is made; with 2 the delete proceeds.
			if (NodeContentObjects.Count > 1)
			{
				ServiceCallResult<bool> removeNodeContentObjectResult = await _nodeServiceCallersHolder.DeleteNodeObjectFromFilterObjectServiceCallerFunc(FilterObject.ObjectId, nodeContentObject.NodeObjectHolder.ObjectId).ExecuteAsync();
				// Success needs both an executed call and a true result; a false result shows the
				// same toast as a failed call.
				if (removeNodeContentObjectResult.DidExecute && removeNodeContentObjectResult.Result)
				{
					_hasNodesDeleted = true;
					DeselectNodeContentObjectFromListRecursively(nodeContentObject);

					// When the deleted holder's node object still has sub nodes, the first one is
					// clicked; only when it has none is the content object dropped from the
					// initial list.
					IBaseSubNode firstSubNode = nodeContentObject.NodeObjectHolder.BaseSubNodes.FirstOrDefault();
					if (firstSubNode != null)
					{
						firstSubNode.ExecuteNodeClicked();
					}
					else
					{
						_initialNodeContentObjects.Remove(nodeContentObject.NodeContentObject);
					}
				}
				else
				{
					await NavigationService.ShowToastAsync("Something went wrong deleting the node");
				}
			}
			else
			{
				await NavigationService.DisplayAlertAsync(string.Empty, ResourceService.GetResource("NodeTree", "MinimalOneNodeShouldBeSelected_Text"));
			}
		}

		private void DeselectNodeContentObjectFromListRecursively(IBaseNodeContentObjectHolder nodeContentObject)
		{
			NodeContentObjects.Remove(nodeContentObject);
			if (nodeContentObject is INodeContentObjectGroupHolder nodeContentObjectGroupHolder)
			{
				// A removed group is closed before its children are removed, and the recursion
				// covers nested groups at any depth.
				nodeContentObjectGroupHolder.IsOpened = false;
				foreach (IBaseNodeContentObjectHolder child in nodeContentObjectGroupHolder.Children)
				{
					DeselectNodeContentObjectFromListRecursively(child);
				}
			}
		}

		protected override async Task CommitAsync(CommitViewModelEventArgs e)
		{
			if (HasSelectedMinimumNumberOfNodes)
			{
				// Opens each unanswered mandatory questionnaire in turn and reloads the list, so
				// the check below reads fresh answered flags.
				await StartAnsweringMandatoryQuestionnairesAsync();
				if (GetContentObjectHoldersWithMandatoryQuestionnaireWithoutAnswerSet().Any())
				{
					e.Cancel = true;
				}
			}
			else
			{
				e.Cancel = true;
				await NavigationService.DisplayAlertAsync(string.Empty, ResourceService.GetResource("NodeTree", "MinimalOneNodeShouldBeSelected_Text"));
			}
		}

		private async Task StartAnsweringMandatoryQuestionnairesAsync()
		{
			List<IBaseNodeContentObjectHolder> mandatoryQuestionnaireContentObjectHolders = GetContentObjectHoldersWithMandatoryQuestionnaireWithoutAnswerSet();
			if (mandatoryQuestionnaireContentObjectHolders.Any())
			{
				foreach (IBaseNodeContentObjectHolder nodeContentObjectHolder in mandatoryQuestionnaireContentObjectHolders)
				{
					await nodeContentObjectHolder.ExecuteNodeContentObjectClicked(NodeContentObjects);
				}

				// The reload happens only if at least one questionnaire was opened; otherwise the
				// list is left as is.
				await GetNodeContentObjectsAsync();
			}
		}

		private List<IBaseNodeContentObjectHolder> GetContentObjectHoldersWithMandatoryQuestionnaireWithoutAnswerSet()
		{
			// Only items whose content object both requires answering and is not yet answered
			// count.
			return NodeContentObjects.Where(obj => obj.NodeContentObject.HasMandatoryAnswering &&
			                                       !obj.NodeContentObject.IsQuestionnaireAnswered).ToList();
		}

		protected override void Dispose()
		{
			MessagingService.Unsubscribe<NodeContentObjectHolderSelectedMessage>(this);
		}

		protected override Task<ConfirmationResult> ConfirmDiscardAsync()
		{
			// Discard needs no confirmation prompt.
			return Task.FromResult(ConfirmationResult.CreateConfirmed());
		}

		protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
		{
			// The view model serves as its own single data provider.
			yield return this;
		}
	}
}
