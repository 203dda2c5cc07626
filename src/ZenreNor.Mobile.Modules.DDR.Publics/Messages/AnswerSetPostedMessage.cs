/*
 * Message that carries one questionnaire reference. The reference is set only through the
 * constructor and is read-only afterwards, so a receiver cannot replace it.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.DDR.Publics.Messages
{
    public class AnswerSetPostedMessage : IMessage
    {
        #region Constructors

        public AnswerSetPostedMessage(HiXObjectReference questionnaireId) => this.QuestionnaireId = questionnaireId;

        #endregion

        #region Properties

        public HiXObjectReference QuestionnaireId { get; }

        #endregion
    }
}
