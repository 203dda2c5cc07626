using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Patient.Publics.Models;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Patient.Models
{
    /// <inheritdoc />
    public class EmergencyReasonObject : ObjectModel, IEmergencyReasonObject
    {
        /// <inheritdoc />
        public EmergencyReasonObject(ExchangeObject dataSource) : base(dataSource) { }
    }
}
