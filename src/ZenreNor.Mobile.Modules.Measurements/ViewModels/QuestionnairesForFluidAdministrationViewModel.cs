/*
 * Feeds the shared questionnaires screen for one fluid administration from a session object held
 * in memory. The base view model reads the object reference, the linked questionnaires, the
 * existing answer sets and the default questionnaire through the overrides, each wrapped in an
 * already completed task.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Modules.DDR.Publics.Models;
using ZenreNor.Mobile.Modules.Measurements.Models;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.ViewModels
{
    internal class QuestionnairesForFluidAdministrationViewModel : QuestionnairesForObjectViewModel
    {
        private readonly ISessionFluidAdministration _sessionFluidAdministration;

        public override string ViewTitle
        {
            get
            {
                // If the description is not blank, it is appended after a space, e.g. a title "T"
                // with description "Saline" gives "T Saline".
                var viewTitle = ResourceService.GetResource("Measurements", "QuestionnairesForFluidAdministrationViewTitle");
                var description = _sessionFluidAdministration?.Description;

                if (!string.IsNullOrWhiteSpace(description))
                {
                    return viewTitle + " " + description;
                }

                return viewTitle;
            }
        }

        public QuestionnairesForFluidAdministrationViewModel(ISessionFluidAdministration sessionFluidAdministration)
        {
            // A null session is rejected here, so the other members can dereference it without
            // checks.
            _sessionFluidAdministration = sessionFluidAdministration ?? throw new ArgumentNullException(nameof(sessionFluidAdministration));
        }

        protected override HiXObjectReference ObjectReference => _sessionFluidAdministration.ObjectId;

        protected override Task<IEnumerable<IQuestionnaire>> GetQuestionnairesAsync()
        {
            // Each linked questionnaire is cast with as, so one that is not an IQuestionnaire
            // becomes a null entry in the sequence.
            return Task.FromResult(_sessionFluidAdministration.QuestionnaireProvider.LinkedQuestionnaires.Select(lq => lq.Questionnaire as IQuestionnaire));
        }

        protected override Task<IEnumerable<IAnswerSet>> GetAnswerSetsForObjectAsync()
        {
            // Requires the concrete SessionFluidAdministration type to reach AnswerSets.
            return Task.FromResult((_sessionFluidAdministration as SessionFluidAdministration).AnswerSets.AsEnumerable());
        }

        protected override Task<IQuestionnaire> GetDefaultQuestionnaireAsync()
        {
            // Null when the provider has no standard questionnaire.
            return Task.FromResult(_sessionFluidAdministration.QuestionnaireProvider.StandardQuestionnaire?.Questionnaire as IQuestionnaire);
        }
    }
}
