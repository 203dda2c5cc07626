using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Medication.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.Models
{
    /// <summary>Represents a medication administration super sentence (in Dutch: DBC).</summary>
    public class Dbc : ObjectModel, IDbc
    {
        /// <summary>Initializes a new instance of the <see cref="Dbc" /> class.</summary>
        /// <param name="dataSource"></param>
        public Dbc(ExchangeObject dataSource) : base(dataSource)
        {
        }
    }
}
