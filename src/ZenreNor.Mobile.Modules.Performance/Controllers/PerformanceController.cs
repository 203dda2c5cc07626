/*
 * Exposes two controller actions for the performance screen. One pairs the view interface with a
 * factory that builds a new PerformanceViewModel. The other returns a show result whose route
 * string points back at the first action.
 */
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Modules.Performance.Publics.Views;
using ZenreNor.Mobile.Modules.Performance.ViewModels;

namespace ZenreNor.Mobile.Modules.Performance.Controllers
{
    /// <inheritdoc cref="ZenreNor.MacAllan.ActionController" />
    internal class PerformanceController : ActionController
    {
        /// <summary>
        /// GetPerformanceViewModelPair.
        /// </summary>
        /// <returns><see cref="ViewResult" />.</returns>
        public ViewResult GetPerformanceViewModelPair()
        {
            return new ViewResult<IPerformanceView>(() => new PerformanceViewModel());
        }

        /// <summary>
        /// ShowPerformanceViewModel.
        /// </summary>
        /// <returns><see cref="ShowViewResult" />.</returns>
        public ShowViewResult ShowPerformanceViewModel()
        {
            // The route is "{Name}/{action}" with the action taken through nameof, so renaming
            // GetPerformanceViewModelPair keeps this string in step.
            return new ShowViewResult($"{Name}/{nameof(GetPerformanceViewModelPair)}");
        }
    }
}
