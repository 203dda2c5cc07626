using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Medication.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.Models
{
    /// <summary>
    /// The indication chosen for a prescription, with flags that decide whether a custom indication
    /// text is needed.
    /// </summary>
    public class SupplementalProductIndication : ObjectModel, ISupplementalProductIndication
    {
        public SupplementalProductIndication(ExchangeObject dataSource) : base(dataSource)
        {
        }

        /// <summary>
        /// Checks whether a custom indication is needed.
        /// </summary>
        public bool IsOtherSupplementalProductIndicationRequired => this[nameof(IsOtherSupplementalProductIndicationRequired)].ValueAs<bool>();

        /// <summary>
        /// Checks whether the chosen indication is 'Other'.
        /// </summary>
        public bool IsOtherSupplementalProductIndication => this[nameof(IsOtherSupplementalProductIndication)].ValueAs<bool>();
    }
}
