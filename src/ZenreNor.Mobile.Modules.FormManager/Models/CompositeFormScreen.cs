using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Tools;
using ZenreNor.Mobile.Modules.FormManager.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.FormManager.Models
{
    /// <summary>
    /// Model representing a composite form screen.
    /// </summary>
    [Model("FORMBASE_CFSCREEN")]
    public class CompositeFormScreen : ObjectModel, ICompositeFormScreen
    {
        /// <inheritdoc />
        public CompositeFormScreen(ExchangeObject dataSource)
            : base(dataSource)
        {
        }

        /// <inheritdoc />
        public string Description => (string)this["Description"].Value;

        /// <inheritdoc />
        public string ContentDescription => (string)this["ContentDescription"].Value;

        /// <inheritdoc />
        public ICompositeFormPane CompositeFormPane => (ICompositeFormPane)this["Pane"].Value;
    }
}
