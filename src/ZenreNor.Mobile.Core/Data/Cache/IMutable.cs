/*
 * Declares one asynchronous operation that receives a Mutation to add.
 */
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Data.Cache
{
    internal interface IMutable
    {
        Task AddMutationAsync(Mutation mutation);
    }
}
