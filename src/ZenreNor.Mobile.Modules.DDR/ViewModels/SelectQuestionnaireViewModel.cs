#region Imports

using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Resources;
using ZenreNor.Mobile.Modules.DDR.Models;

#endregion Imports

namespace ZenreNor.Mobile.Modules.DDR.ViewModels
{
    /// <summary>
    /// A <see cref="ViewModel"/> that is responsible to build up a <see cref="Questionnaire"/> selection.
    /// </summary>
    public class SelectQuestionnaireViewModel : CollectionViewModel<object>, ISupportsDataProvider
    {

        #region Constructor

        /// <summary>
        /// A <see cref="ViewModel"/> that is responsible to build up a <see cref="Questionnaire"/> selection.
        /// </summary>
        /// <param name="questionnaireServiceCallerFunc">Function determining the <see cref="IServiceCaller{T}"/> to use for retrieving Questionnaires.</param>
        /// <param name="isSearchBarEnabled">Enable or disable the search bar.</param>
        /// <param name="isPagingEnabled">Enable or disable paging.</param>
        public SelectQuestionnaireViewModel(Func<string, IServiceCaller<IEnumerable<Questionnaire>>> questionnaireServiceCallerFunc, bool isSearchBarEnabled, bool isPagingEnabled)
        {
            // The function receives the current SearchCriteria each time the data provider is
            // retrieved, so searches requery through it.
            QuestionnaireServiceCallerFunc = questionnaireServiceCallerFunc;
            IsPagingEnabled                = isPagingEnabled;
            IsSearchBarEnabled             = isSearchBarEnabled;
            SearchTextPlaceholder          = ResourceService.GetResource("Application", "SearchBarPlaceholder");

            // The selected object is cast with as, so a non-questionnaire object commits a null
            // selection, and the caller treats that like a discard.
            SelectionCommand = new AsyncCommand(async obj => await SelectQuestionnaireAsync(obj as Questionnaire));
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// Gets the function that determines the <see cref="IServiceCaller{T}"/> to use for retrieving Questionnaires.
        /// </summary>
        public Func<string, IServiceCaller<IEnumerable<Questionnaire>>> QuestionnaireServiceCallerFunc { get; }

        /// <summary>
        /// Gets a value indicating whether paging is enabled.  As soon as paging is enabled, 
        /// the data is being lazy loaded so it is possible to scroll a unlimited amount of data.  
        /// When paging is enabled it is also possible to determine the total count of 
        /// available questionnaires which is displayed above the list.
        /// </summary>
        public bool IsPagingEnabled { get; }

        /// <summary>
        /// Gets the selected <see cref="Questionnaire"/>.
        /// </summary>
        public Questionnaire SelectedQuestionnaire { get; private set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Commits and closes at once; DetermineCommitResult then hands this questionnaire back to
        /// the caller.
        /// </summary>
        private Task SelectQuestionnaireAsync(Questionnaire questionnaire)
        {
            SelectedQuestionnaire = questionnaire;
            return CommitAndCloseAsync();
        }

        #endregion Methods

        #region DataProvider methods

        /// <summary>
        /// Determines the value to return when the view is committed.
        /// </summary>
        /// <returns>The the result.</returns>
        protected override object DetermineCommitResult()
        {
            return SelectedQuestionnaire;
        }

        /// <summary>
        /// Determines the value to return when the view is discarded.
        /// </summary>
        /// <returns>Always <c>null</c>.</returns>
        protected override object DetermineDiscardResult()
        {
            return null;
        }

        /// <summary>
        /// Executes the <see cref="DataProvider"/> to retrieve the collection.
        /// </summary>
        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            yield return this;
        }

        /// <summary>
        /// Retrieves the <see cref="DataProvider"/> with the <see cref="IServiceCaller{T}"/> to use.
        /// </summary>
        /// <returns>The <see cref="DataProvider"/>.</returns>
        public Task<DataProvider> RetrieveDataProviderAsync()
        {
            return Task.FromResult(DataProvider.CreateWithServiceCallerStatus(GetQuestionnaireServiceCaller()));
        }

        private IServiceCaller GetQuestionnaireServiceCaller()
        {
            var serviceCaller = QuestionnaireServiceCallerFunc(SearchCriteria);

            // Wraps the caller as a pager only when paging is on, which allows lazy loading and a
            // total count.
            return IsPagingEnabled ? serviceCaller.AsPager() : serviceCaller;
        }
        #endregion DataProvider methods
    }
}
