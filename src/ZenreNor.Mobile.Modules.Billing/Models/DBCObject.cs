using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Billing.Publics.Models;
using ZenreNor.Mobile.Modules.SystemResources.Publics;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Billing.Models
{
    /// <summary>
    /// Implements the DBC model.
    /// </summary>
    /// <seealso cref="ZenreNor.Mobile.Core.Data.ObjectModel" />
    /// <seealso cref="ZenreNor.Mobile.Modules.Billing.Publics.Models.IDBC" />
    /// <seealso cref="ILookupDisplayValueProvider" />
    [Model("EPISODE_DBCPER")]
    public class DBCObject : Core.Data.ObjectModel, IDBC, ILookupDisplayValueProvider
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DBCObject"/> class.
        /// </summary>
        /// <param name="dataSource">The exchange object converted to a model.</param>
        public DBCObject(ExchangeObject dataSource) : base(dataSource)
        {
        }

        /// <summary>
        /// Gets the identifier of the DBC.
        /// </summary>
        /// <value>
        /// The identifier of the DBC.
        /// </value>
        public string DBCNumber
        {
            // Calls ToString on the field value with no fallback, so a null value throws when the
            // property is read.
            get { return this["DBCNumber"].Value.ToString(); }
        }

        /// <summary>
        /// Gets the description of the DBC.
        /// </summary>
        /// <value>
        /// The description of the DBC.
        /// </value>
        public string ShortDescription
        {
            // Same rule as DBCNumber: a null value throws when the property is read.
            get { return this["ShortDescription"].Value.ToString(); }
        }

        /// <summary>
        /// Gets the display value of the code.
        /// </summary>
        /// <value>
        /// The display value of the code.
        /// </value>
        public string LookupDisplayValue
        {
            // Only a string value is returned. Null or any non-string value, such as a number,
            // yields an empty string rather than its text.
            get { return this["LookupDisplayValue"].Value as string ?? string.Empty; }
        }
    }
}
