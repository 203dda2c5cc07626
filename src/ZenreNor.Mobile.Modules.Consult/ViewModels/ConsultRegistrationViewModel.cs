/*
 * Edits one consult registration as parts grouped by category. The view model loads that
 * registration, lets the user run keywords that add categories or predefined text, and saves it.
 * InitializeDataAsync awaits the injected task. A draft registration first gets context values,
 * then navigation nodes from the shared ConsultRegistrationDataHolder, then cleaned parts and
 * editable groups. A non-draft registration is only grouped. Each text part's NodeKeywords calls
 * ExecuteNodeAsync, which may add a category group through the repository, focus that group's text
 * part and insert the returned text. CommitAsync checks the required fields, renumbers the parts,
 * updates every editable part at the same time and then finalizes the registration.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.PredefinedText;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Authentication.Publics.Models;
using ZenreNor.Mobile.Modules.Consult.Extensions;
using ZenreNor.Mobile.Modules.Consult.Models;
using ZenreNor.Mobile.Modules.Consult.Models.Navigation.Nodes;
using ZenreNor.Mobile.Modules.Consult.Models.PartWrappers;
using ZenreNor.Mobile.Modules.Consult.Publics.Models;
using ZenreNor.Mobile.Modules.Consult.Repositories;
using ZenreNor.Mobile.Modules.Consult.Utilities;
using ZenreNor.Mobile.Modules.PredefinedText.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
namespace ZenreNor.Mobile.Modules.Consult.ViewModels
{
    public class ConsultRegistrationViewModel : CollectionViewModel<ConsultRegistration>
    {
        #region Constants

        /// <summary>
        /// Resource keys that ShowGeneralError and ShowPartError look up in the "Consult" resource
        /// group.
        /// </summary>
        private const string GeneralSaveErrorKey = "ConsultRegistrationSaveError";
        private const string GeneralCreateErrorKey = "ConsultRegistrationCreateError";
        private const string GeneralPartErrorKey = "ConsultRegistrationGenericPartError";
        private const string GeneralCategoryAddErrorKey = "ConsultRegistrationGenericCategoryAddError";
        private const string GeneralPartDeleteErrorKey = "ConsultRegistrationPartDeleteError";
        private const string GeneralValidationErrorKey = "ConsultRegistrationValidationError";
        private const string GeneralAddDefaultCategoryKey = "ConsultRegistrationAddDefaultCategoryError";
        /// <summary>
        /// Used by the remove action's can-execute check, so the last remaining category group can
        /// never be removed.
        /// </summary>
        private const int MinimumAmountOfCategoriesInConsult = 1;

        #endregion

        #region Fields

        private string _generalErrorText;
        /// <summary>
        /// Backing field for AvailableNodesForRegistration. It holds the node list with folder
        /// nodes and filtered predefined-text nodes taken out.
        /// </summary>
        public List<NodeObject> _availableNodesForRegistration;

        private BaseConsultRegistrationPartWrapper _selectedPart;
        private ConsultRegistration _consultRegistration;
        private ObservableCollection<ConsultCategoryPartGroup> _consultRegistrationPartGroups;
        /// <summary>
        /// Re-entrancy flag for ExecuteNodeAsync. It drops keyword executions that start while
        /// another one is still running.
        /// </summary>
        private bool _isExecutingPredefinedText;

        #endregion
        private IPredefinedTextService PredefinedTextService => ServiceLocator.Default.GetService<IPredefinedTextService>();

        #region Properties

        public bool IsGeneralErrorVisible { get; set; }
        
        /// <summary>
        /// Every assignment makes the error visible, even an empty text. Nothing in this class
        /// hides the error again.
        /// </summary>
        public string GeneralErrorText
        {
            get => _generalErrorText;
            set
            {
                _generalErrorText = value;
                IsGeneralErrorVisible = true;
                RaisePropertyChanged(nameof(GeneralErrorText));
                RaisePropertyChanged(nameof(IsGeneralErrorVisible));
            }
        }

        public List<NodeObject> AvailableNodesForRegistration
        {
            // Created on first read, so callers such as AddDefaultCategoryAsync see an empty list
            // rather than null before navigation has loaded.
            get => _availableNodesForRegistration ?? (_availableNodesForRegistration = new List<NodeObject> { });
            set => _availableNodesForRegistration = value;
        }

        public BaseConsultRegistrationPartWrapper SelectedPart
        {
            get => _selectedPart;
            set
            {
                if (_selectedPart != value)
                {
                    _selectedPart = value;
                    RaisePropertyChanged(nameof(SelectedPart));
                }
            }
        }

        public ConsultRegistration ConsultRegistration
        {
            get => _consultRegistration;
            set
            {
                _consultRegistration = value;
                RaisePropertyChanged(nameof(ConsultRegistration));
            }
        }

        /// <summary>
        /// The private setter runs only when a whole new collection is assigned. AddCategoryAsync
        /// and RemoveCategoryAsync change the existing instance instead.
        /// </summary>
        public ObservableCollection<ConsultCategoryPartGroup> ConsultRegistrationPartGroups
        {
            get => _consultRegistrationPartGroups;
            private set
            {
                _consultRegistrationPartGroups = value;
                // Deferred LINQ query over the collection instance that was just assigned. Later
                // inserts and removals on that same instance therefore show up each time the data
                // holder enumerates its used categories.
                ConsultRegistrationDataHolder.Instance.UsedCategoriesInConsult = ConsultRegistrationPartGroups.Distinct().Select(part => part.Category);
                RaisePropertyChanged("ConsultRegistrationPartGroups");
            }
        }

        public List<ItemAction> ItemActions { get; set; }

        public AsyncCommand OpenRegistrationSettingsPage { get; private set; }

        private Task<IConsultRegistration> GetConsultRegistrationTask { get; set; }
        #endregion

        /// <summary>
        /// The registration comes from a task that has already started, so loading can overlap view
        /// creation. The floating action button starts hidden and is shown only for drafts.
        /// </summary>
        public ConsultRegistrationViewModel(Task<IConsultRegistration> getConsultRegistrationTask)
        {
            Mode = ViewModelMode.Collection;
            HideFloatingActionButton = true;
            GetConsultRegistrationTask = getConsultRegistrationTask;
            ItemActions = new List<ItemAction>
            {
                new ItemAction(
                string.Format(ResourceService.GetResource("Commands", "RemoveCommand")),

                async obj => await RemoveCategoryAsync(obj as ConsultCategoryPartGroup),
                obj => ConsultRegistrationPartGroups.Count() > MinimumAmountOfCategoriesInConsult,
                null)
            };
            OpenRegistrationSettingsPage = new AsyncCommand(async obj => await NavigateToRegistrationSettingsPageAsync());
        }

        /// <summary>
        /// Shows the floating action button only if a draft registration is already present when
        /// initialization runs.
        /// </summary>
        protected override void OnInitialized()
        {
            if (ConsultRegistration != null && ConsultRegistration.IsDraftRegistration)
            {
                HideFloatingActionButton = false;
            }
            base.OnInitialized();
        }

        /// <summary>
        /// Opens the settings view and then takes the registration it returns as the current one.
        /// CommitAsync passes true so that view highlights the required fields that are missing.
        /// </summary>
        private async Task NavigateToRegistrationSettingsPageAsync(bool showRequiredFieldErrors = false)
        {
            ConsultRegistrationSettingsResult result = await ActionLink
                .ExecuteAsync<ConsultRegistrationSettingsResult>("ConsultRegistration/ShowConsultRegistrationSettingsView",
                    ConsultRegistration, showRequiredFieldErrors);
            ConsultRegistration = result.ConsultRegistration;
            if (result.RefreshNavigation)
            {
                RefreshNavigation();
            }
        }

        /// <summary>
        /// Rebuilds the node list after the settings changed. Each group's text part then gets a
        /// new NodeKeywords bound to that list. First() expects every group to contain a text
        /// wrapper.
        /// </summary>
        private void RefreshNavigation()
        {
            InitializeAvailableNodesForRegistration();
            foreach (var partGroup in ConsultRegistrationPartGroups)
            {
                var textPart = partGroup.OfType<ConsultRegistrationPartTextWrapper>().First();
                var nodeKeywords = new NodeKeywords((ConsultRegistrationPart)textPart.ConsultRegistrationPart, AvailableNodesForRegistration,
                    async (node, keywordExecutionInfo) => await ExecuteNodeAsync(node, keywordExecutionInfo).WithActivityIndicatorAsync(this));
                textPart.NodeKeywords = nodeKeywords;
            }
        }

        protected override async Task InitializeDataAsync()
        {
            // An explicit cast: a null result passes through, but any other IConsultRegistration
            // type would throw.
            IConsultRegistration consultRegistration = await GetConsultRegistrationTask;
            ConsultRegistration = (ConsultRegistration)consultRegistration;
            if (ConsultRegistration == null)
            {
                ShowGeneralError(GeneralCreateErrorKey);
                DisableInterface();
                return;
            }

            // Only drafts are editable. They get context defaults unless the registration is
            // already being edited. The navigation must be initialized before the node list is
            // filtered and before wrappers capture that list.
            if (ConsultRegistration.IsDraftRegistration)
            {
                if (!ConsultRegistration.IsEditing)
                {
                    await SetConsultRegistrationFieldsFromContextAsync();
                }
                await ConsultRegistrationDataHolder.Instance.InitializeNavigationAsync(ConsultRegistration);
                InitializeAvailableNodesForRegistration();
                await AddConsultRegistrationPartsAsync();
            }
            else
            {
                // Non-draft path: the wrappers are read-only and no focus handlers are attached.
                ConsultRegistrationPartGroups =
                    new ObservableCollection<ConsultCategoryPartGroup>(CreateGroupedParts());
            }
        }

        /// <summary>
        /// Copies the data holder's flattened list so that removing unsupported nodes leaves the
        /// shared list untouched. If the holder has no list, the previous list is kept.
        /// </summary>
        private void InitializeAvailableNodesForRegistration()
        {
            if (ConsultRegistrationDataHolder.Instance.SelectedListOfFlattendNodes != null)
            {
                AvailableNodesForRegistration = new List<NodeObject>();
                AvailableNodesForRegistration.AddRange(ConsultRegistrationDataHolder.Instance.SelectedListOfFlattendNodes);
                // The unsupported nodes are collected first and removed afterwards, because
                // removing them while GetUnsupportedNodeObjects enumerates the same list would
                // throw.
                GetUnsupportedNodeObjects().ForEach(node => AvailableNodesForRegistration.Remove(node));
            }
        }

        /// <summary>
        /// Folder nodes are always unsupported. When sub-dossiers are unavailable, predefined-text
        /// nodes with a parameter linked to either of the two listed type ids are unsupported too.
        /// A node matching both ids is added twice, and the second List.Remove then simply returns
        /// false.
        /// </summary>
        private List<NodeObject> GetUnsupportedNodeObjects()
        {
            List<NodeObject> unsupportedNodes = new List<NodeObject>();
            foreach (NodeObject availableNode in AvailableNodesForRegistration)
            {
                if (availableNode is FolderTypeNode)
                {
                    unsupportedNodes.Add(availableNode);
                }
                else if (!ConsultRegistration.IsSubDossierAvailable && availableNode is PredefinedTextNode)
                {
                    var predefinedTextNode = availableNode as PredefinedTextNode;
                    foreach (IPredefinedTextParameter parameter in predefinedTextNode.PredefinedText.Dictionary.Parameters)
                    {
                        if (parameter.LinkedTypeId.Equals("DOSSIER_PATSDOSS") || parameter.LinkedTypeId.Equals("DOSSIER_GENDOSS"))
                        {
                            unsupportedNodes.Add(availableNode);
                        }
                    }
                }
            }
            return unsupportedNodes;
        }

        /// <summary>
        /// Tracks focus. Whichever subscribed wrapper gains focus becomes SelectedPart, and losing
        /// focus leaves the selection as it was.
        /// </summary>
        private void Part_OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsFocused")
            {
                var part = sender as BaseConsultRegistrationPartWrapper;
                if (part.IsFocused)
                {
                    SelectedPart = part;
                }
            }
        }

        /// <summary>
        /// The group leaves the UI only if every part was deleted on the server. RemoveParts
        /// returns null on any failure.
        /// </summary>
        private async Task RemoveCategoryAsync(ConsultCategoryPartGroup partGroup)
        {
            var parts = partGroup.Select(part => part.ConsultRegistrationPart);
            if (await RemoveParts(parts) != null)
            {
                ConsultRegistrationPartGroups.Remove(partGroup);
            }
        }

        /// <summary>
        /// Deletes every part at the same time. Task.WhenAll keeps the input order, so
        /// removeResults[index] belongs to partList[index].
        /// </summary>
        private async Task<List<ServiceCallResult<IConsultRegistrationPart>>> RemoveParts(
            IEnumerable<IConsultRegistrationPart> parts)
        {
            List<IConsultRegistrationPart> partList = parts.ToList();
            var removeResults = await Task.WhenAll(partList.Select(part => ConsultRegistrationRepository.Instance.GetDeleteRegistrationPartServiceCaller(part).ExecuteAsync()));
            // A call that did not execute, or that returned no result, fails the whole batch. Only
            // parts with a null result get a part-level error, then the general error is shown and
            // the interface is disabled.
            if (removeResults.Any(call => call.Result == null || !call.DidExecute))
            {
                partList.Where((part, index) => removeResults[index].Result == null).ToList().ForEach(part =>
                {
                    ShowPartError(part.ObjectId, GeneralPartDeleteErrorKey);
                });
                ShowGeneralError(GeneralCreateErrorKey);
                DisableInterface();
                return null;
            }

            return removeResults.ToList();
        }

        /// <summary>
        /// Creates a server-side part for the category and wraps it as an editable part with its
        /// own keywords. It then inserts a new group in category order. Null or void categories are
        /// ignored.
        /// </summary>
        private async Task AddCategoryAsync(IConsultCategory category)
        {
            if (category == null || category.ObjectId.IsVoid)
            {
                return;
            }

            ServiceCallResult<IConsultRegistrationPart> result =
                await ConsultRegistrationRepository.Instance
                    .GetAddRegistrationPartServiceCaller(ConsultRegistration, category)
                    .ExecuteAsync().WithActivityIndicatorAsync(this);

            if (!result.DidExecute || result.Result == null)
            {
                ShowGeneralError(GeneralCategoryAddErrorKey);
                return;
            }

            ConsultRegistrationPart addedRegistrationPart = (ConsultRegistrationPart)result.Result;
            var nodeKeywords = new NodeKeywords(addedRegistrationPart, AvailableNodesForRegistration, async (node, keywordExecutionInfo) => await ExecuteNodeAsync(node, keywordExecutionInfo).WithActivityIndicatorAsync(this));
            BaseConsultRegistrationPartWrapper newPart = PartWrapperFactory.Create(addedRegistrationPart, nodeKeywords);
            newPart.IsEditable = true;
            newPart.PropertyChanged += Part_OnPropertyChanged;

            ConsultCategoryPartGroup newPartGroup = new ConsultCategoryPartGroup(newPart.ConsultRegistrationPart.Category, ConsultRegistration.IsDraftRegistration, new List<BaseConsultRegistrationPartWrapper> { newPart });
            // The insert position is the number of leading groups whose category Index is smaller.
            // For example, with indices 1, 3, 5 and a new index 4, TakeWhile counts 2, so the
            // result is 1, 3, 4, 5. This depends on the groups already being sorted by Index.
            int index = ConsultRegistrationPartGroups.TakeWhile(partGroup => partGroup.Category.Index < newPartGroup.Category.Index).Count();
            ConsultRegistrationPartGroups.Insert(index, newPartGroup);

            RaisePropertyChanged(nameof(ConsultRegistrationPartGroups));
        }

        /// <summary>
        /// Fills Location, Specialism and Practitioner from the context filter on a new draft. If
        /// the filter is missing or nothing differs, no update call is made.
        /// </summary>
        private async Task SetConsultRegistrationFieldsFromContextAsync()
        {
            await ConsultRegistrationDataHolder.Instance.InitializeContextDataAsync();
            IContextFilter contextFilter = ConsultRegistrationDataHolder.Instance.ContextFilter;
            if (contextFilter == null)
            {
                return;
            }

            PostValues postValues = CreatePostValuesForInitialRegistration(ConsultRegistration, contextFilter);
            if (postValues.Fields.Any())
            {
                ExchangeObjectWithStatus<PostObjectStatus> updateResult = (await ConsultRegistrationRepository.Instance.UpdateConsultRegistrationServiceCaller(ConsultRegistration, postValues).ExecuteAsync()).Result;
                // The local registration is replaced only on a confirmed Success with a returned
                // object. Otherwise the old values stay and no error is shown.
                if (updateResult != null && updateResult.Status == PostObjectStatus.Success && updateResult.Object != null)
                {
                    ConsultRegistration = new ConsultRegistration(updateResult.Object);
                }
            }
        }

        /// <summary>
        /// Each field is added only when the filter value exists, is not void and differs from the
        /// registration's value. A null filter value makes the `?? false` guard false. The filter's
        /// Physician maps to the "Practitioner" field.
        /// </summary>
        private PostValues CreatePostValuesForInitialRegistration(IConsultRegistration registration, IContextFilter contextFilter)
        {
            PostValues postValues = new PostValues(registration.ObjectId.ClassId, PostValuesMode.Update);
            if ((!contextFilter.Location?.ObjectId.IsVoid ?? false) && contextFilter.Location.ObjectId != registration.Location?.ObjectId)
            {
                postValues.Fields.Add(new PostValueField("Location", PostValueFieldType.ObjectId, contextFilter.Location.ObjectId));
            }
            if ((!contextFilter.Specialism?.ObjectId.IsVoid ?? false) && contextFilter.Specialism.ObjectId != registration.Specialism?.ObjectId)
            {
                postValues.Fields.Add(new PostValueField("Specialism", PostValueFieldType.ObjectId, contextFilter.Specialism.ObjectId));
            }
            if ((!contextFilter.Physician?.ObjectId.IsVoid ?? false) && contextFilter.Physician.ObjectId != registration.Practitioner?.ObjectId)
            {
                postValues.Fields.Add(new PostValueField("Practitioner", PostValueFieldType.ObjectId, contextFilter.Physician.ObjectId));
            }
            return postValues;
        }

        /// <summary>
        /// Matches groups on CategoryId and focuses that group's text wrapper. When the wrapper is
        /// subscribed, setting IsFocused also fires Part_OnPropertyChanged, which leaves the same
        /// part selected.
        /// </summary>
        private void SetSelectedPartByCategory(IConsultCategory category)
        {
            ConsultCategoryPartGroup categoryGroup = ConsultRegistrationPartGroups.Where(group => group.Category.CategoryId == category.CategoryId).FirstOrDefault();
            if (categoryGroup != null)
            {
                BaseConsultRegistrationPartWrapper part = categoryGroup.Where(partWrapper => partWrapper is ConsultRegistrationPartTextWrapper).FirstOrDefault();
                if (SelectedPart != part)
                {
                    SelectedPart = part;
                }
                if (!SelectedPart.IsFocused)
                {
                    SelectedPart.IsFocused = true;
                }
            }
        }

        /// <summary>
        /// Expects a part to be selected already, because SelectedPart is read without a null
        /// check.
        /// </summary>
        private bool SelectedCategoryIsExecutingCategory(IConsultCategory executingCategory)
        {
            return SelectedPart.ConsultRegistrationPart.Category.CategoryId == executingCategory.CategoryId;
        }

        /// <summary>
        /// Acts only when some registered keyword points at this navigation node. It then passes an
        /// empty result to the predefined-text service together with the execution info for the
        /// typed word.
        /// </summary>
        private void RemoveKeywordPrefixFromSelectedPart(INavigationNode node, KeywordExecutionInfo keywordExecutionInfo)
        {
            var partText = SelectedPart.ConsultRegistrationPart.Text;

            if (Keywords.AllKeywords.FirstOrDefault(k => ((INodeObject)k.CurrentObject).NavigationNode == node) is null)
            {
                return;
            }

            SelectedPart.ConsultRegistrationPart.Text = 
                PredefinedTextService.AddPlaintextKeywordResultToText(partText, String.Empty, keywordExecutionInfo);
        }

        /// <summary>
        /// Entry point for every keyword callback created in this class. The node type picks the
        /// handler, and any other node type only toggles the flag.
        /// </summary>
        private async Task ExecuteNodeAsync(INodeObject nodeObject, KeywordExecutionInfo keywordExecutionInfo)
        {
            if (_isExecutingPredefinedText)
            {
                return;
            }
            _isExecutingPredefinedText = true;
            if (nodeObject is PredefinedTextNode predefinedTextNode)
            {
                await ExecutePredefinedTextSettingAsync(keywordExecutionInfo, predefinedTextNode.NavigationNode, predefinedTextNode.PredefinedText);
            }
            else if (nodeObject is CategoryNode categoryNode)
            {
                await ExecuteCategorySettingAsync(keywordExecutionInfo, categoryNode.NavigationNode, categoryNode.Category);
            }
            _isExecutingPredefinedText = false;
        }

        /// <summary>
        /// When the category keyword names a category other than the selected part's, the typed
        /// keyword is cleared from the current part. The category group is added if it is missing,
        /// and its text part is then focused.
        /// </summary>
        private async Task ExecuteCategorySettingAsync(KeywordExecutionInfo keywordExecutionInfo, INavigationNode node, IConsultCategory categoryNode)
        {
            if (!SelectedCategoryIsExecutingCategory(categoryNode))
            {
                if (keywordExecutionInfo.WordToReplace != String.Empty)
                {
                    RemoveKeywordPrefixFromSelectedPart(node, keywordExecutionInfo);
                }
                // UsedCategoriesInConsult is the deferred query from the groups setter, so a group
                // inserted by AddCategoryAsync counts here as well.
                if (!ConsultRegistrationDataHolder.Instance.UsedCategoriesInConsult.Contains(categoryNode))
                {
                    await AddCategoryAsync(categoryNode);
                }
                SetSelectedPartByCategory(categoryNode);
            }
        }

        /// <summary>
        /// Switches to the node's category first in the same way as a category keyword, and resets
        /// the execution type to Default when switching. It then fetches the text and inserts it
        /// into whichever part is selected at that point.
        /// </summary>
        private async Task ExecutePredefinedTextSettingAsync(KeywordExecutionInfo keywordExecutionInfo, INavigationNode node, IPredefinedText predefinedText)
        {
            if (!SelectedCategoryIsExecutingCategory(node.Setting.Category))
            {
                if (keywordExecutionInfo.WordToReplace != String.Empty)
                {
                    RemoveKeywordPrefixFromSelectedPart(node, keywordExecutionInfo);
                }

                keywordExecutionInfo.ExecutionType = KeywordExecutionType.Default;
                if (!ConsultRegistrationDataHolder.Instance.UsedCategoriesInConsult.Contains(node.Setting.Category))
                {
                    await AddCategoryAsync(node.Setting.Category);
                }
                SetSelectedPartByCategory(node.Setting.Category);
            }
            var result = await GetPlaintextPredefinedTextResultAsync(node, predefinedText, keywordExecutionInfo);
            // RTF results are skipped. A failed fetch returns an empty string, which still goes
            // through AddPlaintextKeywordResultToText.
            if (result != null && !result.IsRtfStream())
            {
                SelectedPart.ConsultRegistrationPart.Text =
                    PredefinedTextService.AddPlaintextKeywordResultToText(SelectedPart.ConsultRegistrationPart.Text, result, keywordExecutionInfo);
                SetSelectedPartByCategory(node.Setting.Category);
            }
        }

        /// <summary>
        /// Runs the predefined text on the server for this registration, the selected part, the
        /// node's setting and the text. It converts the returned value to a string and returns an
        /// empty string when the call fails or returns nothing.
        /// </summary>
        private async Task<string> GetPlaintextPredefinedTextResultAsync(INavigationNode node, IPredefinedText predefinedText, KeywordExecutionInfo executionInfo)
        {
            HiXObjectReference logType = DetermineSettingLogType(executionInfo.ExecutionSource);
            var result = await NavigationNodeRepository.Instance.GetExecutePlaintextPredefinedTextServiceCaller(
                ConsultRegistration.ObjectId,
                SelectedPart.ConsultRegistrationPart.ObjectId,
                node.Setting.ObjectId,
                predefinedText.ObjectId,
                logType,
                executionInfo.WordToReplace).ExecuteAsync();

            if (result.DidExecute && result.Result != null)
            {
                return XMLUtil.Convert(result.Result, typeof(string), 0, null);
            }
            return string.Empty;
        }

        /// <summary>
        /// Interactive executions log with code "F" and asynchronous ones with "N". Any other
        /// source throws.
        /// </summary>
        private HiXObjectReference DetermineSettingLogType(KeywordExecutionSource executionSource)
        {
            switch (executionSource)
            {
                case KeywordExecutionSource.Interactive:
                    return new HiXObjectReference("CONSULT_ACTLOGTYPE", "F");
                case KeywordExecutionSource.Asynchronous:
                    return new HiXObjectReference("CONSULT_ACTLOGTYPE", "N");
                default:
                    throw new System.ComponentModel.InvalidEnumArgumentException("Could not determine logtype");
            }
        }

        #region Consult Registration Part Handlers

        /// <summary>
        /// Wrappers are created right away by ToList(). Grouping, group creation and ordering by
        /// category Index are deferred, so each enumeration builds new group objects around the
        /// same wrapper instances.
        /// </summary>
        private IEnumerable<ConsultCategoryPartGroup> CreateGroupedParts()
        {
            return ConsultRegistration.EffectiveParts.Select(part => CreateWrapper(part)).ToList()
                .GroupBy(part => part.ConsultRegistrationPart.Category)
                .Select(group => new ConsultCategoryPartGroup(group.Key, ConsultRegistration.IsDraftRegistration, group))
                .OrderBy(group => group.Category.Index);
        }

        /// <summary>
        /// Deletes empty and surplus parts on the server, groups what remains and adds a default
        /// category when a draft ends up with no groups.
        /// </summary>
        private async Task AddConsultRegistrationPartsAsync()
        {
            await CleanConsultRegistrationParts();

            IEnumerable<ConsultCategoryPartGroup> categoryGroups = CreateGroupedParts();
            foreach (var parts in categoryGroups)
            {
                // The handlers are attached to wrapper instances that the ObservableCollection
                // built below reuses, because only the group objects are rebuilt when the query is
                // enumerated a second time.
                foreach (BaseConsultRegistrationPartWrapper part in parts)
                {
                    var textPart = part as ConsultRegistrationPartTextWrapper;
                    if (textPart != null)
                    {
                        textPart.PropertyChanged += Part_OnPropertyChanged;
                    }
                }
            }
            ConsultRegistrationPartGroups = new ObservableCollection<ConsultCategoryPartGroup>(categoryGroups);
            if (ConsultRegistration.IsDraftRegistration && !ConsultRegistrationPartGroups.Any())
            {
                await AddDefaultCategoryAsync();
            }
        }

        /// <summary>
        /// Only text wrappers of draft registrations are editable. Every wrapper still gets a
        /// NodeKeywords bound to the current node list.
        /// </summary>
        private BaseConsultRegistrationPartWrapper CreateWrapper(IConsultRegistrationPart part)
        {
            var nodeKeywords = new NodeKeywords((ConsultRegistrationPart)part, AvailableNodesForRegistration,
                async (node, keywordExecutionInfo) => await ExecuteNodeAsync(node, keywordExecutionInfo).WithActivityIndicatorAsync(this));
            BaseConsultRegistrationPartWrapper partWrapper = PartWrapperFactory.Create((ConsultRegistrationPart)part, nodeKeywords);
            partWrapper.IsEditable = ConsultRegistration.IsDraftRegistration && partWrapper is ConsultRegistrationPartTextWrapper;
            return partWrapper;
        }

        /// <summary>
        /// Adds the category with the lowest Index among the available nodes. If there are no
        /// nodes, it shows an error instead.
        /// </summary>
        private async Task AddDefaultCategoryAsync()
        {
            if (!AvailableNodesForRegistration.Any())
            {
                ShowGeneralError(GeneralAddDefaultCategoryKey);
                return;
            }

            IEnumerable<IConsultCategory> categories = GetAllCategories();
            if (categories.Any())
            {
                IConsultCategory firstCategory = categories.First();
                if (firstCategory != null)
                {
                    await AddCategoryAsync(firstCategory);
                }
            }
        }

        /// <summary>
        /// Collects the content objects of the available nodes' settings that are categories,
        /// ordered by their Index.
        /// </summary>
        private IEnumerable<IConsultCategory> GetAllCategories()
        {
            IEnumerable<ObjectModel> contentObjects =
                    AvailableNodesForRegistration.Select(node => node.NavigationNode.Setting.ContentObject)
                    .Where(contentObject => contentObject is IConsultCategory);

            return contentObjects.Cast<IConsultCategory>().OrderBy(category => category.Index);
        }

        /// <summary>
        /// The parts are dropped from EffectiveParts only if every deletion succeeded. On failure
        /// RemoveParts has already shown the error and disabled the interface.
        /// </summary>
        private async Task CleanConsultRegistrationParts()
        {
            List<IConsultRegistrationPart> partsToRemove = GetPartsToRemove();
            if (partsToRemove.Any())
            {
                List<ServiceCallResult<IConsultRegistrationPart>> removedParts;
                if ((removedParts = await RemoveParts(partsToRemove)) != null)
                {
                    ConsultRegistration.EffectiveParts = ConsultRegistration.EffectiveParts.Except(partsToRemove);
                }
            }
        }

        /// <summary>
        /// Within each category, parts with a non-empty ClassId are removed when their text is null
        /// or empty. The remaining parts are kept once: all but the first are removed. For example,
        /// a category with A("x"), B("") and two parts C and D with an empty ClassId loses B and D.
        /// </summary>
        private List<IConsultRegistrationPart> GetPartsToRemove()
        {
            List<IConsultRegistrationPart> partsToRemove = new List<IConsultRegistrationPart>();

            var group = ConsultRegistration.EffectiveParts.GroupBy(part => part.Category, (key, parts) => parts);

            foreach (var categoryGroup in group)
            {
                var categoryParts = categoryGroup.Select(part => part).Where(part => part.ClassId != string.Empty);

                foreach (var part in categoryParts)
                {
                    if (string.IsNullOrEmpty(part.Text))
                    {
                        partsToRemove.Add(part);
                    }
                }

                if (categoryGroup.Except(categoryParts).Count() > 1)
                {
                    var extraCategoryParts = categoryGroup.Except(categoryParts).ToList();
                    extraCategoryParts.RemoveAt(0);
                    partsToRemove.AddRange(extraCategoryParts);
                }
            }

            return partsToRemove;
        }
        #endregion

        /// <summary>
        /// True only when all four references exist and are not void. A null at any level counts as
        /// not filled.
        /// </summary>
        private bool RequiredRegistrationDataIsFilled()
        {
            return (!ConsultRegistration.Practitioner?.ObjectId?.IsVoid ?? false)
                   && (!ConsultRegistration.ConsultType?.ObjectId?.IsVoid ?? false)
                   && (!ConsultRegistration.Specialism?.ObjectId?.IsVoid ?? false)
                   && (!ConsultRegistration.Location?.ObjectId?.IsVoid ?? false);
        }

        /// <summary>
        /// Cancels and opens the settings view when required data is missing. Otherwise it
        /// renumbers the parts, updates the editable parts at the same time and finalizes. e.Cancel
        /// reports whether the commit failed.
        /// </summary>
        protected override async Task CommitAsync(CommitViewModelEventArgs e)
        {
            if (!RequiredRegistrationDataIsFilled())
            {
                e.Cancel = true;
                await NavigateToRegistrationSettingsPageAsync(true);
                return;
            }
            SetPartIndices();
            List<BaseConsultRegistrationPartWrapper> editableParts = ConsultRegistrationPartGroups.
                SelectMany(group => group).
                Where(part => part.IsEditable).ToList();
            ServiceCallResult<IConsultRegistrationPart>[] updatePartResults = await Task.WhenAll(editableParts.
                Select(partWrapper => partWrapper.GetUpdateServiceCaller().ExecuteAsync()));
            // The same per-index mapping as in RemoveParts: Task.WhenAll keeps the order of
            // editableParts.
            if (updatePartResults.Any(call => call.Result == null || !call.DidExecute))
            {
                editableParts.Where((partWrapper, index) => updatePartResults[index].Result == null).ToList().ForEach(partWrapper =>
                {
                    ShowPartError(partWrapper.ConsultRegistrationPart.ObjectId, GeneralPartErrorKey);
                });
                ShowGeneralError(GeneralSaveErrorKey);
                e.Cancel = true;
                return;
            }
            else
            {
                // EffectiveParts is replaced by the updated editable parts only, in display order.
                ConsultRegistration.EffectiveParts = updatePartResults.Select(result => result.Result);
                bool registrationWasFinalizedSuccesfully = await FinalizeRegistrationAsync().WithActivityIndicatorAsync(this);
                e.Cancel = !registrationWasFinalizedSuccesfully;
            }
        }

        /// <summary>
        /// Distinguishes a call that did not execute, which gives a save error, from a server that
        /// rejected the registration, which gives a validation error.
        /// </summary>
        private async Task<bool> FinalizeRegistrationAsync()
        {
            ServiceCallResult<bool> result = await ConsultRegistrationRepository.Instance.GetFinalizeRegistrationServiceCaller(ConsultRegistration)
                .ExecuteAsync();
            if (!result.DidExecute)
            {
                ShowGeneralError(GeneralSaveErrorKey);
                return false;
            }

            if (!result.Result)
            {
                ShowGeneralError(GeneralValidationErrorKey);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Numbers the parts from 0 across all groups in display order. For example, groups [p1,
        /// p2] and [p3] give 0, 1 and 2.
        /// </summary>
        private void SetPartIndices()
        {
            int index = 0;
            ConsultRegistrationPartGroups.SelectMany(group => group).ToList().
                ForEach(part =>
                {
                    part.ConsultRegistrationPart.Index = index++;
                });
        }

        protected override void OnFullyLoadedAndActive()
        {
            base.OnFullyLoadedAndActive();
        }

        public void DisableInterface()
        {
            HideFloatingActionButton = true;
        }

        private void ShowGeneralError(string errorKey)
        {
            GeneralErrorText = string.Format(ResourceService.GetResource("Consult", errorKey));
        }

        private void ShowPartError(HiXObjectReference partId, string partErrorKey)
        {
            // The null-conditional means nothing happens when the groups have not been built yet.
            // The part is matched on ObjectId.
            BaseConsultRegistrationPartWrapper partWrapper = ConsultRegistrationPartGroups?.SelectMany(group => group).FirstOrDefault(item => item.ConsultRegistrationPart.ObjectId == partId);
            if (partWrapper != null)
            {
                partWrapper.PartError = string.Format(ResourceService.GetResource("Consult", partErrorKey));
            }
        }
    }
}
