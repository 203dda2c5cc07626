using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
using ExchangeObject = ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject;

namespace ZenreNor.Mobile.Modules.Admittance.Publics.Models
{
    /// <summary>
    /// Represents a model which is both an <see cref="IPatientDossier"/> and an <see cref="IPatientInfo"/>
    /// also aggregates <see cref="IAdmittance"/> object meaning can return this one easily
    /// </summary>
    public interface IAdmissionPeriodObject : IPatientDossier, IPatientInfo
    {
        /// <summary>
        /// The admittance for this period, so callers holding the patient dossier and info can
        /// reach admission details without a separate request.
        /// </summary>
        IAdmittance Admittance { get; }
    }
}
