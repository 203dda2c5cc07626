using System;

using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Workflow.Models
{
    /// <summary>
    /// A plugin (view extension) <see cref="Workflow" />
    /// </summary>
    [Model("ORDERCOM_ORDPLUG")]
    public class Plugin : ObjectModel, IPlugin
    {
        /// <summary>
        /// Constructor of <see cref="Plugin" />.
        /// </summary>
        /// <param name="dataSource">The datasource of type <see cref="ExchangeObject" /></param>
        public Plugin(ExchangeObject dataSource) : base(dataSource)
        {
        }

        /// <summary>
        /// The singular description of the plugin.
        /// </summary>
        public string DescriptionSingular => this["OmschrijvingEnkelvoud"].Value as string;

        /// <summary>
        /// The creation date in <see cref="DateTime" /> format.
        /// </summary>
        public DateTime DateTimeCreated => (DateTime)this["CreatieDatumTijd"].Value;

        /// <summary>
        /// The content of the HiX plugin.
        /// </summary>
        public string ContentAsText => this["InhoudAlsTekst"].Value as string;

        /// <summary>
        /// Boolean storing whether or not the plugin is viewable.
        /// </summary>
        public bool IsViewable => (bool)this["VarDef.Inzichtelijk"].Value;
    }
}
