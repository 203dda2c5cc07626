using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.OR.Publics.Filter.Base
{
    /// <summary>
    /// A filter option whose values come from a service caller.
    /// </summary>
    public interface IBaseServiceCallerFilterOption
    {
        /// <summary>
        /// Runs the service caller when it has not run yet.
        /// </summary>
        Task InitializeServiceCallerAsync();
    }
}
