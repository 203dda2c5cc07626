using System.Threading.Tasks;
using ZenreNor.Mobile.Modules.DDR.Legacy.Models.AnswerSets;
using ZenreNor.Mobile.Modules.DDR.Legacy.Utilities.Retrievers.Interfaces;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.Utilities.Retrievers
{
    /// <summary>
    /// Base implementation of the retriever method
    /// </summary>
    /// <typeparam name="TKey">The key of the request method</typeparam>
    /// <typeparam name="TValue">The return value of the request method</typeparam>
    internal abstract class BaseRetriever<TKey, TValue> : IRetriever<TKey, TValue>
    {
        /// <inheritdoc cref="IRetriever{TKey,TValue}.RetrieveAsync" path="/summary"/>
        async Task<TValue> IRetriever<TKey, TValue>.RetrieveAsync(AnswerSetModel answerSet, TKey requestKey)
        {
            // The check runs before the subclass retrieval, so an implementation never sees a
            // request key it has rejected.
            if (!CanRetrieve(requestKey))
            {
                // A rejected request returns default(TValue) rather than throwing; for reference
                // types that is null, which callers have to accept.
                return default;
            }

            return await RetrieveAsync(answerSet, requestKey);
        }

        /// <summary>
        /// Check whether it can retrieve a calculation with the provided request ids
        /// </summary>
        /// <param name="requestKey">The item ids to retrieve</param>
        /// <returns>true if calculations can be retrieved</returns>
        protected abstract bool CanRetrieve(TKey requestKey);

        /// <summary>
        /// Run asynchrounously to start retrieving all the data from the ADSS
        /// </summary>
        /// <param name="answerSet">The answer set to retrieve the dependencies for</param>
        /// <param name="requestedIds">The object identifiers to retrieve</param>
        /// <returns>The requested dependent item paths</returns>
        protected abstract Task<TValue> RetrieveAsync(AnswerSetModel answerSet, TKey requestedIds);
    }
}
