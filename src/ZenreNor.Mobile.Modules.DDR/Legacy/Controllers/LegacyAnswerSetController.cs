/*
 * Controller actions that open the legacy answer-set editor. Every entry point ends in
 * ShowAnswerSetView, which pushes GetAnswerSetView and is guarded by CanShowAnswerSet. An answer
 * set is fetched by id, taken as given, or created. AddAnswerSet first asks GetCopyHistoryAsync
 * whether the questionnaire's configuration wants history copied. If it does,
 * DetermineHistoryAnswerSet offers a yes/no dialog and then the copy picker, and builds a new set
 * from the chosen historical one. Otherwise, or when nothing is chosen, a fresh answer set is
 * created.
 */
using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.DDR.Legacy.Models.AnswerSets;
using ZenreNor.Mobile.Modules.DDR.Legacy.Repositories;
using ZenreNor.Mobile.Modules.DDR.Legacy.ViewModels;
using ZenreNor.Mobile.Modules.DDR.Models;
using ZenreNor.Mobile.Modules.DDR.Publics;
using ZenreNor.Mobile.Modules.DDR.Publics.Legacy.Models.AnswerSets;
using ZenreNor.Mobile.Modules.DDR.Publics.Legacy.Views;
using ZenreNor.Mobile.Modules.DDR.Publics.Models;
using ZenreNor.Mobile.Modules.DDR.Repositories;
using ZenreNor.Mobile.Modules.DDR.Utilities.Extensions;
using ZenreNor.PlatformServices.Shared.Protocol;
using Enumerable = System.Linq.Enumerable;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.Controllers
{
    public class LegacyAnswerSetController : ActionController
    {
        /// <summary>
        /// The service is resolved from the service locator on each access, not cached.
        /// </summary>
        protected static IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();


        #region Legacy

        public ViewResult GetAnswerSetView(IAnswerSetModel answerSet, bool shouldPost)
        {
            // The cast to the concrete AnswerSetModel throws InvalidCastException for any other
            // IAnswerSetModel implementation.
            return new ViewResult<IAnswerSetView>(() => new AnswerSetViewModel((AnswerSetModel)answerSet, shouldPost));
        }
        
        /// <summary>
        /// CanShowAnswerSet is the precondition checked for this action, so an invalid answer set
        /// is not shown.
        /// </summary>
        [CanExecuteMethod(nameof(CanShowAnswerSet))]
        public ShowViewResult<IAnswerSetModel> ShowAnswerSetView(IAnswerSetModel answerSet, bool shouldPost)
        {
            return new ShowViewResult<IAnswerSetModel>(Name + "/" + nameof(GetAnswerSetView), answerSet, shouldPost) { Mode = ShowViewMode.Push };
        }

        public CanInfo CanShowAnswerSet(IActionExecutingContext context)
        {
            // The parameter is looked up by the name "answerSet", which must match
            // ShowAnswerSetView's parameter name; an invalid model yields false with the localized
            // message.
            if (!((AnswerSetModel)context.Parameters["answerSet"].Value).IsValid())
            {
                return new CanInfo(false, ResourceService.GetResource("DDR", "InvalidAnswerSet_Message"));
            }

            return CanInfo.Yes;
        }

        public async Task<ActionResult<IAnswerSetModel>> AddObject(HiXObjectReference questionnaireId, HiXObjectReference linkedObjectId)
        {
            var answerSet = await QuestionnaireRepository.Instance.CreateAnswerSetAsync(questionnaireId, linkedObjectId);

            // Answer sets created by AddObject are always shown with shouldPost true, whereas the
            // edit actions take the caller's value.
            var shouldPost = true;
            return new ActionResult<IAnswerSetModel>(await ActionLink.ExecuteAsync<IAnswerSetModel>(Name + "/" + nameof(ShowAnswerSetView), answerSet, shouldPost));
        }

        public async Task<ActionResult<IAnswerSetModel>> EditAnswerSetAsync(HiXObjectReference answerSetId, bool shouldPost)
        {
            var answerSet = await QuestionnaireRepository.Instance.GetAnswerSetAsync(answerSetId);

            return new ActionResult<IAnswerSetModel>(await ActionLink.ExecuteAsync<IAnswerSetModel>(Name + "/" + nameof(ShowAnswerSetView), answerSet, shouldPost));
        }


        public async Task<ActionResult<IAnswerSetModel>> EditAnswerSetByAnswerSet(IAnswerSetModel answerSet, bool shouldPost)
        {
            return new ActionResult<IAnswerSetModel>(await ActionLink.ExecuteAsync<IAnswerSetModel>(Name + "/" + nameof(ShowAnswerSetView), answerSet, shouldPost));
        }

        public async Task<ActionResult<IAnswerSetModel>> AddAnswerSet(HiXObjectReference questionnaireId, HiXObjectReference linkedObjectId, bool shouldPost)
        {
            var answerSet = await DetermineAnswersetAsync(questionnaireId, linkedObjectId, shouldPost);

            return new ActionResult<IAnswerSetModel>(await ActionLink.ExecuteAsync<IAnswerSetModel>(Name + "/" + nameof(ShowAnswerSetView), answerSet, shouldPost));
        }

        private async Task<IAnswerSetModel> DetermineAnswersetAsync(HiXObjectReference questionnaireId, HiXObjectReference linkedObjectId, bool shouldPost)
        {
            // null means no historical set was chosen; for example, CopyHistory is true but the
            // user clicks No, so DetermineHistoryAnswerSet returns null and a fresh set is created
            // below.
            var answerSet = (IAnswerSetModel)null;

            var useHistoricalAnswerSets = await GetCopyHistoryAsync(questionnaireId);
            if (useHistoricalAnswerSets)
            {
                // The history step runs through ActionLink by route rather than as a direct method
                // call.
                answerSet = await ActionLink.ExecuteAsync<IAnswerSetModel>(CreateUri(Name, nameof(DetermineHistoryAnswerSet)), questionnaireId, linkedObjectId);
            }

            if (answerSet == null)
            {
                answerSet = await QuestionnaireRepository.Instance.CreateAnswerSetAsync(questionnaireId, linkedObjectId);
            }

            return answerSet;
        }

        public async Task<ActionResult<IAnswerSetModel>> DetermineHistoryAnswerSet(HiXObjectReference questionnaireId, HiXObjectReference linkedObjectId)
        {
            // AsPager turns the caller into the pager type that ShowCopyAnswerSetsView expects, so
            // the same caller is both checked here and passed to the picker.
            var getHistoricalAnswersServiceCaller = AnswerSetRepository.Instance.GetHistoricalAnswerSetsForAnswerSetServiceCaller(questionnaireId, linkedObjectId).AsPager();
            var historicalAnswerSetsHaveFormsResult = await getHistoricalAnswersServiceCaller.ExecuteAsync();

            // The dialog is shown only when the result is non-null and holds at least one
            // historical answer set.
            if (historicalAnswerSetsHaveFormsResult.Result != null && Enumerable.Any(historicalAnswerSetsHaveFormsResult.Result))
            {
                var message = string.Format(ResourceService.GetResource("DDR", "CopyFromExistingAnswerSetMessage"));
                var clicked = await ActionLink.ExecuteAsync<DialogResult>("Dialog/SelectYesNoDialog", message);

                if (clicked == DialogResult.Yes)
                {
                    var result = await ActionLink.ExecuteAsync<IAnswerSet>("AnswerSet/ShowCopyAnswerSetsView", getHistoricalAnswersServiceCaller);

                    if (result != null)
                    {
                        // The new answer set is created from the chosen historical set's ObjectId
                        // for the same linked object.
                        return new ActionResult<IAnswerSetModel>((IAnswerSetModel)await QuestionnaireRepository.Instance.CreateAnswerSetByHistoricalAnswerSetAsync(result.ObjectId, linkedObjectId));
                    }
                }
            }

            // null is returned when there is no history, the user clicks No, or the picker returns
            // nothing.
            return new ActionResult<IAnswerSetModel>(null);
        }

        private async Task<bool> GetCopyHistoryAsync(HiXObjectReference questionnaireId)
        {
            var serviceCaller = QuestionnaireConfigurationRepository.Instance.GetQuestionnaireServiceCaller(questionnaireId, new HasOptions()
            {
                DataTemplate = "HistoricalQuestionnaire"
            });

            // The || short-circuits: if copy history cannot be retrieved, service availability is
            // not checked, and either failure returns false without calling the service.
            if (!await QuestionnaireConfigurationRepository.Instance.CanRetrieveCopyHistoryAsync() || !await serviceCaller.IsAvailableAsync())
            {
                return false;
            }

            var exchangeObject = await serviceCaller.ExecuteAsync();

            Questionnaire questionnaire;

            // A missing result or a missing object link counts as no copy history; otherwise the
            // link's CopyHistory flag decides.
            if (exchangeObject?.Result != null && (questionnaire = exchangeObject.Result) != null && questionnaire.QuestionnaireObjectLink != null)
            {
                return questionnaire.QuestionnaireObjectLink.CopyHistory;
            }

            return false;
        }

        #endregion
    }
}
