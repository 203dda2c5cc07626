/*
 * Model for DOSSIER_KERNGROEP records that reads the group name from the display value of the Naam
 * attribute, through the base indexer.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Dossier.Models {
    [Model("DOSSIER_KERNGROEP")]
    public class CoreDataGroup : ObjectModel {
        public string Name => this["Naam"].DisplayValue;

        #region Constructors

        public CoreDataGroup(ExchangeObject dataSource) : base(dataSource) {
        }

        #endregion
    }
}
