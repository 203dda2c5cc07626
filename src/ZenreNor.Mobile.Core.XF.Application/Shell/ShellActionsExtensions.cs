using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.XF.Application.Shell
{
    /// <summary>
    /// Extensions on <see cref="IShellActions"/>.
    /// </summary>
    internal static class ShellActionsExtensions
    {
        /// <summary>
        /// Builds the list of configured actions; the collection must be a <see cref="ShellActions"/>.
        /// </summary>
        public static Task<List<IShellAction>> ToListAsync(this IShellActions actions)
        {
            return ((ShellActions)actions).ToListAsync();
        }
    }
}
