/*
 * Exposes a clinical state read from an exchange object, with a description field and a lookup
 * label that joins that description to the object's first id.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Radiology.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Radiology.Models
{
    /// <inheritdoc cref="IClinicalState"/>
    internal class ClinicalState : ObjectModel, IClinicalState
    {
        /// <inheritdoc/>
        public ClinicalState(ExchangeObject dataSource) : base(dataSource)
        {
        }

        /// <inheritdoc/>
        public string Description
        {
            // Yields null when the field is absent or its value is not a string.
            get { return this["OMSCHRIJVING"]?.Value as string; } // Reason nullable string as object allows for this
        }

        /// <inheritdoc/>
        public string LookupDisplayValue
        {
            get
            {
                // Requires ObjectIds to hold at least one entry; only the first is shown.
                var id = ObjectId.ObjectIds[0].ToString()!;
                if (!string.IsNullOrEmpty(Description))
                {
                    // Description "X" with id 7 gives "X (7)"; a null or empty description returns
                    // just "7".
                    return Description + " (" + id + ")";
                }

                return id;
            }
        }
    }
}
