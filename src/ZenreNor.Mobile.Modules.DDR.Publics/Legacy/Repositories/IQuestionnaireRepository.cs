using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.DDR.Publics.Legacy.Models.AnswerSets;
using ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.DDR.Publics.Legacy.Repositories
{
    /// <summary>
    /// Interface for repository that is responsible for handling all questionnaire related actions.
    /// </summary>
    public interface IQuestionnaireRepository : IRepository
    {
        /// <summary>
        /// Creates a new, unposted answer set for a questionnaire on the given linked object, such
        /// as a patient or an admission.
        /// </summary>
        Task<IAnswerSetModel> CreateAnswerSetAsync(HiXObjectReference questionnaireId,
            HiXObjectReference linkedObjectId);

		/// <summary>
		/// Builds an answer set model from a result that is already loaded, without a separate
		/// lookup.
		/// </summary>
		IAnswerSetModel CreateAnswerSet(QuestionnaireResultModel questionnaireResultModel);
	}
}
