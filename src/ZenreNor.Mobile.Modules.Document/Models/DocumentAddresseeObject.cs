using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Document.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;


namespace ZenreNor.Mobile.Modules.Document.Models
{
    /// <summary>
    /// Een object van het type <see cref="ObjectModel" />.
    /// </summary>
    /// <seealso cref="ObjectModel" />
    [Model("WI_ARTSDOC")]
    public class DocumentAddresseeObject : ObjectModel, IDocumentAddresseeObject
    {
        /// <summary>
        /// Initialiseert een nieuwe instantie van <see cref="DocumentAddresseeObject" />.
        /// </summary>
        /// <param name="exchangeObject">Het interne <see cref="ExchangeObject" />.</param>
        public DocumentAddresseeObject(ExchangeObject exchangeObject) : base(exchangeObject) { }

        /// <summary>
        /// De huidige verzendoptie
        /// </summary>
        public string SendOption => this["__VerzendOptie"].Value as string;
    }
}
