using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Patient.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Patient.Models
{
    /// <summary>
    /// An <see cref="IGeneralPractitioner"/> implementation to represent a general practitioner.
    /// </summary>
    internal class GeneralPractitionerObject : ObjectModel, IGeneralPractitioner
    {
        /// <inheritdoc />
        public GeneralPractitionerObject(ExchangeObject dataSource) : base(dataSource) { }
    }
}
