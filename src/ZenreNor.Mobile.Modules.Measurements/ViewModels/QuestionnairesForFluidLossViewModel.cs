/*
 * Feeds the shared questionnaires screen for one fluid loss from a session object held in memory.
 * The base view model gets the object reference, the template's questionnaires, the existing
 * answer sets and the template's default questionnaire through the overrides, each wrapped in a
 * completed task.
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
    internal class QuestionnairesForFluidLossViewModel : QuestionnairesForObjectViewModel
    {
        private readonly ISessionFluidLoss _sessionFluidLoss;

        public override string ViewTitle
        {
            get
            {
                var viewTitle = ResourceService.GetResource("Measurements", "QuestionnairesForFluidLossViewTitle");
                var description = _sessionFluidLoss?.Description;

                if (!string.IsNullOrWhiteSpace(description))
                {
                    // A non-blank description is appended after a space, e.g. "T" and "Drain" give
                    // "T Drain".
                    return viewTitle + " " + description;
                }

                return viewTitle;
            }
        }

        public QuestionnairesForFluidLossViewModel(ISessionFluidLoss sessionFluidLoss)
        {
            // Rejecting null here lets the other members dereference the session directly.
            _sessionFluidLoss = sessionFluidLoss ?? throw new ArgumentNullException(nameof(sessionFluidLoss));
        }

        protected override HiXObjectReference ObjectReference => _sessionFluidLoss.ObjectId;

        protected override Task<IEnumerable<IQuestionnaire>> GetQuestionnairesAsync()
        {
            // A missing template or questionnaire list gives a completed task holding null rather
            // than an empty sequence.
            return Task.FromResult(_sessionFluidLoss.FluidLossTemplate?.Questionnaires?.Select(lq => lq.Questionnaire as IQuestionnaire));
        }

        protected override Task<IEnumerable<IAnswerSet>> GetAnswerSetsForObjectAsync()
        {
            // Requires the concrete SessionFluidLoss type to reach AnswerSets.
            return Task.FromResult((_sessionFluidLoss as SessionFluidLoss).AnswerSets.AsEnumerable());
        }

        protected override Task<IQuestionnaire> GetDefaultQuestionnaireAsync()
        {
            // Null when there is no template or no default questionnaire.
            return Task.FromResult(_sessionFluidLoss.FluidLossTemplate?.DefaultQuestionnaire?.Questionnaire as IQuestionnaire);
        }
    }
}
