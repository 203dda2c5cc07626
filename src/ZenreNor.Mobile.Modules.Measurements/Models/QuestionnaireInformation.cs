/*
 * Holds a questionnaire together with its answer set, known either as a loaded model or only by
 * reference, and raises change notifications for bound views. Each setter notifies only when the
 * new value differs under Equals, and the two answer-set setters also notify AnswerState because
 * it is computed from them.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Modules.DDR.Publics.Legacy.Models.AnswerSets;
using ZenreNor.Mobile.Modules.DDR.Publics.Models;
using ZenreNor.Mobile.Modules.Measurements.Publics.Enumerations;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.Models
{
    public class QuestionnaireInformation : Notifier
    {
        private IQuestionnaire _questionnaire;
        public IQuestionnaire Questionnaire
        {
            get => _questionnaire;
            set
            {
                if (!Equals(_questionnaire, value))
                {
                    _questionnaire = value;
                    RaisePropertyChanged();
                }
            }
        }

        private HiXObjectReference _answerSetId;
        public HiXObjectReference AnswerSetId
        {
            get => _answerSetId;
            set
            {
                if (!Equals(_answerSetId, value))
                {
                    _answerSetId = value;
                    RaisePropertyChanged();
                    RaisePropertyChanged(nameof(AnswerState));
                }
            }
        }

        private IAnswerSetModel _answerSet;
        public IAnswerSetModel AnswerSet
        {
            get => _answerSet;
            set
            {
                if (!Equals(_answerSet, value))
                {
                    _answerSet = value;
                    RaisePropertyChanged();
                    RaisePropertyChanged(nameof(AnswerState));
                }
            }
        }

        public AnswerState AnswerState
        {
            get
            {
                // The loaded set takes precedence: with both set the state is AnswerSetExists,
                // with only the id it is AnswerSetIdExists, and with neither it is NoAnswers.
                if (AnswerSet != null)
                {
                    return AnswerState.AnswerSetExists;
                }

                if (AnswerSetId != null)
                {
                    return AnswerState.AnswerSetIdExists;
                }

                return AnswerState.NoAnswers;
            }
        }
    }
}
