using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.Mobile.Core;

namespace ZenreNor.Mobile.Modules.GenericBalance.ServiceCallDefinitions.Base
{
    /// <summary>
    /// Represents the base class for the details of a generic balance service call definition.
    /// </summary>
    internal abstract class GenericBalanceBaseObjectServiceCallDefinition<TService> : HasObjectServiceCallDefinition<TService> where TService : class
    {
        #region Protected fields
        /// <summary>
        /// Set once in the constructor and read by derived calls when they build view options.
        /// </summary>
        protected string View;
        protected bool Editable;
        #endregion

        #region Protected constructors
        /// <param name="view">The name of the view to return. This parameter must be filled in.</param>
        /// <param name="editable">Whether the returned data can be edited by the client.</param>
        protected GenericBalanceBaseObjectServiceCallDefinition(string view, bool editable)
        {
            // The view name is stored with the application view folder prefixed, so callers pass
            // only the bare name, e.g. "Balance".
            View = ApplicationInfo.ApplicationViewFolder + view;
            Editable = editable;
        }
        #endregion
    }
}
