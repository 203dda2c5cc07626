namespace ZenreNor.Mobile.Modules.Workflow.Models
{
    using System.Threading.Tasks;

    using ZenreNor.Mobile.Core;
    using ZenreNor.Mobile.Core.Data;
    using ZenreNor.Mobile.Core.Data.Images.Models.Has;
    using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
    using ZenreNor.PlatformServices.Shared.Protocol;

    /// <summary>
    /// Omschrijving van een order in het <see cref="IWorkflowRepository"/>.
    /// </summary>
    [Model("ORDERCOM_ORDDEF")]
    internal class OrderDefinition : ObjectModel, IOrderDefinition
    {
        /// <summary>
        /// De naam voor de definitie.
        /// </summary>
        private readonly string _name;

        /// <summary>
        /// De icoonsleutel voor de definitie.
        /// </summary>
        private readonly string _iconKey;

        /// <summary>
        /// Het icoon van de definitie.
        /// </summary>
        private ImageValue _icon;

        /// <summary>
        /// Initialiseert een nieuwe instantie van het <see cref="OrderDefinition"/> class.
        /// </summary>
        /// <param name="dataSource">De data waarnaar gerefereerd wordt.</param>
        public OrderDefinition(ExchangeObject dataSource) : base(dataSource)
        {
        }

        /// <summary>
        /// Initialiseert een nieuwe instantie van het <see cref="OrderDefinition"/> class.
        /// </summary>
        /// <param name="dataSource">De data waarnaar gerefereerd wordt.</param>
        /// <param name="name">De naam van de definitie.</param>
        /// <param name="iconKey">De icoonsleutel van de definitie.</param>
        public OrderDefinition(ExchangeObject dataSource, string name = null, string iconKey = null) : base(dataSource)
        {
            // Name and IconKey fall back to the data source or a default only when these are null;
            // the two-argument constructor leaves them null.
            _name = name;
            _iconKey = iconKey;
        }

        /// <summary>
        /// Id van het object.
        /// </summary>
        public override HiXObjectReference ObjectId => base.ObjectId;

        /// <summary>
        /// Naam van het object.
        /// </summary>
        public string Name
        {
            get
            {
                // A name passed to the constructor wins over the description in the data source;
                // an empty name counts as absent.
                if (!string.IsNullOrEmpty(_name))
                {
                    return _name;
                }

                // The description must be a non-null string here, otherwise StartsWith throws a
                // NullReferenceException.
                var description = this["Omschrijving"].Value as string;

                // Alleen het prefix verwijderen als aan de zijde van de orderdefinitie nog geen Mobile prefix is meegegeven.
                return description.StartsWith("Mobile : ") ? RemoveMobilePrefix(description) : description;
            }
        }

        /// <summary>
        /// Icoonsleutel.
        /// </summary>
        public string IconKey => _iconKey ?? "WorkflowImageSource";

        public ImageValue Icon
        {
            get
            {
                // The icon is built once and cached; later changes to IconGuid in the data source
                // are not picked up.
                if (_icon == null)
                {
                    // An empty or missing IconGuid falls back to the fixed default image key.
                    var iconGuid = this["IconGuid"].Value as string;
                    var iconKey = new ImageKey(
                        !string.IsNullOrEmpty(iconGuid) ? iconGuid : "{7119C378-4947-4CBF-A57E-AB078B6F79C7}");
                    _icon = new ImageValue(iconKey);
                }
                return _icon;
            }
        }

        /// <inheritdoc />
        public Task<HiXObjectReference> GetDefinitionIdAsync()
        {
            // The task is returned already completed with the object id.
            return Task.FromResult(ObjectId);
        }

        /// <summary>
        /// Geef aan dat er een orderomschrijving word meegegeven tijdens het afgeven van een order.
        /// </summary>
        public bool HasFreeDescription => (bool)this["HeeftVrijeOmschrijving"].Value;

        /// <summary>
        /// GetOrderFieldActivity
        /// </summary>
        public IWorkflowActivity OrderFieldActivity => this["OrderVeldHandeling"].Value as IWorkflowActivity;

        /// <summary>
        /// The cast throws when the value is null or not a bool.
        /// </summary>
        public bool AutoStartRecurrence => (bool)this["AutoStartRecurrence"].Value;

        /// <summary>
        /// Verwijdert aan het begin en eind de spaties.
        /// </summary>
        /// <param name="description">De originele omschrijving.</param>
        /// <returns>De gecorrigeerde string.</returns>
        public static string RemoveMobilePrefix(string description)
        {
            // Verwijder alvast het prefix.
            description = description.Substring("Mobile : ".Length);

            // Trimming runs after the prefix is cut, so "Mobile :  bloed" becomes "bloed" before
            // capitalising.
            description = description.Trim();

            // Only the first character is upper-cased, for example "bloedafname" becomes
            // "Bloedafname"; an empty remainder throws IndexOutOfRangeException.
            return description[0].ToString().ToUpper() + description.Substring(1);
        }
    }
}
