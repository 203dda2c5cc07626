using System.Collections.Generic;

using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Consult.Publics.Models;

using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Consult.Models.Navigation
{
    /// <summary>
    /// Gegevensmodel navigatieknoop
    /// </summary>
    [Model("CONSULT_NAVNODE")]
    public class NavigationNode :  ObjectModel, INavigationNode
    {
        /// <summary>
        /// Instellingsidentificatie
        /// </summary>
        public string SettingId => (string) this["SettingID"].Value;

        /// <summary>
        /// Gegevensmodel voor de instellingen van de verslaggeving.
        /// </summary>
        public IConsultSetting Setting => (ConsultSetting) this["Setting"].Value;

        /// <summary>
        /// Kindknopen van deze knoop.
        /// </summary>
        public IEnumerable<INavigationNode> ChildNodes => (IEnumerable<INavigationNode>) this["ChildNodes"].Value;

        /// <summary>
        /// Gegevensmodel voor de consultartsberichtbemiddelaar.
        /// </summary>
        public IConsultCategory Category => (ConsultCategory) this["Category"].Value;

        /// <summary>
        /// Omschrijving waarde van het navigatieveld
        /// </summary>
        public string Description => (string) this["Description"].Value;

        /// <summary>
        /// Constructor die een gegevensmodel voor de verstuurde gegevens van een navigatieveldgegevens
        /// construeert op basis van de ontvangen gegevens.
        /// </summary>
        /// <param name="dataSource">Gegevensbron van het gegevensmodel.</param>
        public NavigationNode(ExchangeObject dataSource) 
            : base(dataSource) {}
    }
}
