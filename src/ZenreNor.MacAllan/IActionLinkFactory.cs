/*
 * Declares a factory that turns an ActionUri plus loose parameters into an ActionLink, or executes
 * the link directly, either synchronously or as a Task.
 */
using System.Threading.Tasks;

namespace ZenreNor.MacAllan
{
    public interface IActionLinkFactory
    {
        ActionLink CreateActionLink(ActionUri actionUri, params object[] parameters);

        TResult ExecuteActionLink<TResult>(ActionUri actionUri, params object[] parameters);

        Task<TResult> ExecuteActionLinkAsync<TResult>(ActionUri actionUri, params object[] parameters);
    }
}
