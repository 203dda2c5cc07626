/*
 * Declares a provider whose single parameterless method returns an IAdmissionPeriodObject, which
 * joins patient dossier and patient info with its admittance.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Modules.Admittance.Publics.Models;
using ZenreNor.Mobile.Modules.Patient.Publics.Models;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Admittance.Publics.Classes
{
    public interface IAdmittancePeriodWithAdmittanceProvider
    {
        /// <summary>
        /// With no arguments, the result depends only on the implementation.
        /// </summary>
        IAdmissionPeriodObject Provide();
    }
}
