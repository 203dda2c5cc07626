using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Diagnostics;

namespace ZenreNor.Mobile.Core.Data.Cache
{
    /// <summary>
    /// Records one mutation per call; the add is asynchronous and awaitable.
    /// </summary>
    internal interface IMutable
    {
        Task AddMutationAsync(Mutation mutation);
    }
}
