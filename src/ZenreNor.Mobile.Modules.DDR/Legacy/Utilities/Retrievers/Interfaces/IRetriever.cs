/*
 * Contract for asynchronously retrieving a TValue for a request key within a given legacy answer
 * set.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Modules.DDR.Legacy.Models.AnswerSets;
namespace ZenreNor.Mobile.Modules.DDR.Legacy.Utilities.Retrievers.Interfaces
{
    internal interface IRetriever<TKey, TValue>
    {
        Task<TValue> RetrieveAsync(AnswerSetModel answerSet, TKey requestKey);
    }
}
