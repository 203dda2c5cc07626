namespace ZenreNor.Mobile.Modules.Measurements.Models
{
    using Core.Data;
    using PlatformServices.Shared.Protocol;
    using Publics.Models;

    /// <summary>
    /// De definitie van ingebracht materiaal vanuit MEDLOG.
    /// </summary>
    [Model("METINGEN_INGBEMAT")]
    internal class InsertedMaterialDefinition : ObjectModel, IInsertedMaterialDefinition
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dataSource">Data source van het ingebracht materiaal.</param>
        public InsertedMaterialDefinition(ExchangeObject dataSource) : base(dataSource)
        {
        }

        /// <inheritdoc />
        public bool WithLineRegistration => (bool)this["MetLijnenRegistratie"].Value;
    }
}
