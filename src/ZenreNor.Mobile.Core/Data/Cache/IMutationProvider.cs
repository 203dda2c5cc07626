using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Data.Cache
{
    /// <summary>
    /// Interface for adding a mutation provider.
    /// </summary>
    internal interface IMutationProvider
    {
        /// <summary>
        /// Generates a list of mutations for the offline mutation cache
        /// </summary>
        Task<List<Mutation>> CreateMutationsAsync();
    }
}
