/*
 * Controller actions that build and show the views for answer sets, copying answer sets, patient
 * status templates, questionnaire selection and answer-set results. Each Get* method returns a
 * ViewResult holding a lambda, so its view model is built only when that lambda runs, not when the
 * action returns. Each Show* method returns a ShowViewResult that names its Get* partner by the
 * route Name + "/" + nameof(...) and passes its own arguments on in the partner's parameter order.
 * The two patient status entry points build an AnswerOverviewTemplateHelper whose linked object is
 * already known, dispatch GetPatientStatusView through ActionLink and wrap the view/view-model
 * pair it returns.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.DDR.Publics;
using ZenreNor.Mobile.Modules.DDR.Publics.Models;
using ZenreNor.Mobile.Modules.DDR.Publics.Views;
using ZenreNor.Mobile.Modules.DDR.Repositories;
using ZenreNor.Mobile.Modules.DDR.Utilities;
using ZenreNor.Mobile.Modules.DDR.ViewModels;
using ZenreNor.PlatformServices.Shared.Protocol;
using Enumerable = System.Linq.Enumerable;

namespace ZenreNor.Mobile.Modules.DDR.Controllers
{
    internal sealed class AnswerSetController : ActionController
    {
        [ActionText("DDR/AnswerSets_Title")]
        public ViewResult GetAnswerSetsView(IEnumerable<IAnswerSet> answerSets)
        {
            // answerSets is passed to the view model as given, without being copied or enumerated
            // here.
            return new ViewResult<IAnswerSetsView>(() => new AnswerSetsViewModel(answerSets));
        }

        public ShowViewResult ShowAnswerSetsView(IEnumerable<IAnswerSet> answerSets)
        {
            // Using nameof keeps the route correct if GetAnswerSetsView is renamed.
            return new ShowViewResult(Name + "/" + nameof(GetAnswerSetsView), answerSets);
        }

        [ActionText("DDR/CopyAnswerSets_Title")]
        public ViewResult GetCopyAnswerSetsView(IPager<IEnumerable<IAnswerSet>> answerSetsServiceCaller)
        {
            return new ViewResult<ICopyAnswerSetView>(() => new CopyAnswerSetsViewModel(answerSetsServiceCaller));
        }

        public ShowViewResult<IAnswerSet> ShowCopyAnswerSetsView(IPager<IEnumerable<IAnswerSet>> answerSetsServiceCaller)
        {
            // The typed result lets a caller await the IAnswerSet picked in the pushed view;
            // DetermineHistoryAnswerSet in the legacy controller awaits this action and reads
            // ObjectId from the result.
            return new ShowViewResult<IAnswerSet>(Name + "/" + nameof(GetCopyAnswerSetsView), answerSetsServiceCaller) { Mode = ShowViewMode.Push };
        }

        [ActionText("DDR/AnswerOverviewTemplateTitle")]
        [ActionImage("{244F4176-9315-432F-AFD5-FB329E66EDB4}")]
        public ViewResult GetPatientStatusView([AllowNull] IAnswerOverviewTemplate template, AnswerOverviewTemplateHelper helper)
        {
            // template may be null, as the AllowNull attribute states.
            return new ViewResult<IPatientStatusView>(() => new PatientStatusViewModel(template, helper));
        }

        public async Task<ActionResult<IViewViewModelPair>> GetPatientStatusViewForTemplate([AllowNull] IAnswerOverviewTemplate template, HiXObjectReference linkedObjectId)
        {
            var helper = new AnswerOverviewTemplateHelper();
            // Task.FromResult gives the helper a task that has already finished, so the linked
            // object is simply the linkedObjectId argument.
            helper.DetermineLinkedObjectTask = Task.FromResult(linkedObjectId);

            // The view is produced by dispatching GetPatientStatusView through ActionLink with the
            // template and prepared helper, and the pair it yields is wrapped.
            return new ActionResult<IViewViewModelPair>(await ActionLink.ExecuteAsync<IViewViewModelPair>(Name + "/" + nameof(GetPatientStatusView), template, helper));
        }

        public async Task<ActionResult<IViewViewModelPair>> GetPatientStatusViewForTemplateId([AllowNull] HiXObjectReference templateId, HiXObjectReference linkedObjectId)
        {
            IAnswerOverviewTemplate template = null;
            // With no templateId no template is fetched, and a null template goes on to
            // GetPatientStatusView, which allows it.
            if (templateId != null)
            {
                var serviceCaller = PatientStatusRepository.Instance.GetGetTemplateServiceCaller(templateId);
                var result = await serviceCaller.ExecuteAsync();

                // The `as` cast leaves template null, instead of throwing, when the service result
                // is not an IAnswerOverviewTemplate.
                template = result.Result as IAnswerOverviewTemplate;
            }

            var helper = new AnswerOverviewTemplateHelper();
            helper.DetermineLinkedObjectTask = Task.FromResult(linkedObjectId);

            return new ActionResult<IViewViewModelPair>(await ActionLink.ExecuteAsync<IViewViewModelPair>(Name + "/" + nameof(GetPatientStatusView), template, helper));
        }

        public ShowViewResult<IQuestionnaire> ShowSelectQuestionnaireView(Func<string, IServiceCaller<IEnumerable<Models.Questionnaire>>> questionnaireServiceCallerFunc, bool isSearchBarEnabled, bool isPagingEnabled)
        {
            // The route uses the Get method's name exactly as spelled; PopModalOnCommit is false,
            // so committing does not pop the modal.
            return new ShowViewResult<IQuestionnaire>(Name + "/" + nameof(GetSelectectQuestionnaireView), questionnaireServiceCallerFunc, isSearchBarEnabled, isPagingEnabled)
            {
                PopModalOnCommit = false
            };
        }

        public ViewResult GetSelectectQuestionnaireView(Func<string, IServiceCaller<IEnumerable<Models.Questionnaire>>> questionnaireServiceCallerFunc, bool isSearchBarEnabled, bool isPagingEnabled)
        {
            return new ViewResult<ISelectQuestionnaireView>(() => new SelectQuestionnaireViewModel(questionnaireServiceCallerFunc, isSearchBarEnabled, isPagingEnabled));
        }

        public ShowViewResult ShowAnswerSetResultView(HiXObjectReference questionnaireResultId)
        {
            // The service caller is built here and handed to
            // GetAnswerSetResultForServiceCallerView, which passes true to the view model, while
            // GetAnswerSetResultForAnswerSetIdView builds the same kind of caller but passes
            // false.
            var serviceCaller = AnswerSetRepository.Instance.GetAnswerSetServiceCaller(questionnaireResultId);

            return new ShowViewResult(Name + "/" + nameof(GetAnswerSetResultForServiceCallerView), serviceCaller)
            {
                PopModalOnCommit = false
            };
        }

        public ViewResult GetAnswerSetResultForAnswerSetIdView(HiXObjectReference answerSetId)
        {
            var serviceCaller = AnswerSetRepository.Instance.GetAnswerSetServiceCaller(answerSetId);

            return new ViewResult<IAnswerSetResultView>(() => new AnswerSetResultViewModel(serviceCaller, false));
        }

        public ViewResult GetAnswerSetResultForServiceCallerView(IServiceCaller<IAnswerSet> serviceCaller)
        {
            return new ViewResult<IAnswerSetResultView>(() => new AnswerSetResultViewModel(serviceCaller, true));
        }

        public ViewResult GetAnswerSetResultView(IAnswerSet answerSet)
        {
            // This overload takes an answer set that is already loaded, so no service caller is
            // involved.
            return new ViewResult<IAnswerSetResultView>(() => new AnswerSetResultViewModel(answerSet, false));
        }
    }
}
