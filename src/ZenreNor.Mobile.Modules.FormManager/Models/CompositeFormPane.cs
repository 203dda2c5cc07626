using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.FormManager.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.FormManager.Models
{
    /// <summary>
    /// Model representing a composite form pane.
    /// </summary>
    [Model("FORMBASE_CFPANE")]
    public class CompositeFormPane : ObjectModel, ICompositeFormPane
    {
        /// <inheritdoc />
        public CompositeFormPane(ExchangeObject dataSource)
            : base(dataSource)
        {
        }

        /// <inheritdoc />
        public string Description => (string)this["Description"].Value;

        /// <inheritdoc />
        public bool MobileIsExcluded => (bool)this["MobileIsExcluded"].Value;

        /// <inheritdoc />
        public bool MobileStartCollapsed => (bool)this["MobileStartCollapsed"].Value;

        /// <inheritdoc />
        public bool MobileAllowCollapsing => (bool)this["MobileAllowCollapsing"].Value;

        /// <inheritdoc />
        public string Name => (string)this["Name"].Value;

        /// <inheritdoc />
        public ICompositeFormScreen Screen => (ICompositeFormScreen)this["Screen"].Value;
    }
}
