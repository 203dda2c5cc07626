/*
 * Maps a returned DependentItemPathHolder back to its requesting AnswerSetStepItemModel. When
 * triggers can be evaluated separately it matches by item path, otherwise by questionnaire item
 * id.
 */
using System.Collections.Generic;
using System.Linq;
using ZenreNor.Mobile.Modules.DDR.Legacy.Models.AnswerSets;
using ZenreNor.PlatformServices.DDR.Contracts.Protocol;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.Utilities.Caches
{
    internal abstract class BaseDependentItemPathsCache : BaseCache<AnswerSetStepItemModel, DependentItemPathHolder>
    {
        protected override AnswerSetStepItemModel GetKey(List<AnswerSetStepItemModel> keys, DependentItemPathHolder data)
        {
            if (QuestionnaireCriteriaHolder.Instance.CanEvaluateTriggersSeparately)
            {
                return keys.FirstOrDefault(key => key.ItemPath.Equals(data.ItemPath));
            }
            // FirstOrDefault yields null when no requested key matches, and the base cache stores
            // the value under that result.
            return keys.FirstOrDefault(key => key.QuestionnaireItemId.Equals(data.QuestionnaireItemId));
        }
    }
}
