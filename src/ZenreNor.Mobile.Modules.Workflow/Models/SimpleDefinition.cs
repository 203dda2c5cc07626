using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Workflow.Models
{
    /// <summary>
    /// Read-only view of a simple order definition; the group is assigned from outside, by the
    /// group that loads it.
    /// </summary>
    [Model("ORDERCOM_SMPDEF")]
    public class SimpleDefinition : ObjectModel, ISimpleDefinition
    {
        /// <summary>
        /// Order definition linked to a simple definition
        /// </summary>
        public IOrderDefinition OrderDefinition => (IOrderDefinition)this["Definition"].Value;

        /// <summary>
        /// Gets whether the item is checked by default
        /// </summary>
        public bool IsCheckedInitially => (bool)this["IsCheckedInitially"].Value;

        /// <summary>
        /// Gets the order limit
        /// </summary>
        public int Limit => (int)this["Limit"].Value;

        /// <summary>
        /// Simple definition group the definition is linked to.
        /// </summary>
        public ISimpleDefinitionGroup Group { get; set; }

        public SimpleDefinition(ExchangeObject dataSource) : base(dataSource)
        {
        }
    }
}
