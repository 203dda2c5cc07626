using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Authentication.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Authentication.Models
{
    /// <summary>
    /// User record backed by an exchange object; all values are read from the data source.
    /// </summary>
    public class MutationUser : ObjectModel, IMutationUser
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MutationUser"/> class
        /// </summary>
        /// <param name="dataSource">Source of object model data</param>
        public MutationUser(ExchangeObject dataSource) : base(dataSource)
        {
        }

        #endregion


        #region Properties

        /// <summary>
        /// Reads the raw Value, not DisplayValue, of the "Omschrijving" field of the data source.
        /// </summary>
        public string UserDescription => (string)this["Omschrijving"].Value;

        #endregion
    }
}
