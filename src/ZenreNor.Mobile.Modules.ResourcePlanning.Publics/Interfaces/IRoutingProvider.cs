using System.Threading.Tasks;

using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Interfaces
{
    /// <summary>
    /// This routing provider implements the ability to navigate towards some destination based
    /// on the given object model. 
    /// </summary>
    public interface IRoutingProvider
    {
        /// <summary>
        /// This method executes the rules of this routing provider and performs the navigation
        /// based on objectModel. If this provider was created based on an OR this provider will
        /// use the default navigation function. 
        /// </summary>
        /// <param name="objectModel">The object model to base the navigation off of</param>
        /// <returns>awaitable task</returns>
        Task Navigate(IObjectModel objectModel);
    }
}
