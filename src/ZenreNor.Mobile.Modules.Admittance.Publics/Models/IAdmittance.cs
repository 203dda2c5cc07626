using System;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Images;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.PlatformServices.Shared.Protocol;
using ExchangeObject = ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject;

namespace ZenreNor.Mobile.Modules.Admittance.Publics.Models
{
    /// <summary>
    /// Represents a model which can be identified as an <see cref="IObjectModel"/> which is a validleable model
    /// </summary>
    /// <remarks>
    /// Models an atomic piece of data in Clinical Mobile related to a Patient an it's period of being in a hospital
    /// </remarks>
    public interface IAdmittance : IObjectModel
    {
        /// <summary>
        /// Field 11, Status ID
        /// </summary>
        int StatusId { get; }

        /// <summary>
        /// Field 1, Admission date and time
        /// </summary>
        DateTime AdmittanceDateTime { get; }

        /// <summary>
        /// Field 3, Discharge date and time
        /// </summary>
        DateTime? DischargeDateTime { get; }

        /// <summary>
        /// Field 6, Treatment information
        /// </summary>
        string TreatmentInformation { get; }

        /// <summary>
        /// Field 2, Most specialist
        /// </summary>
        string Specialist { get; }

        /// <summary>
        /// Specialism of the admittance, kept apart from Specialist, which holds the most
        /// responsible specialist.
        /// </summary>
        string Specialism { get; }

        /// <summary>
        /// Field 7, Status Image
        /// </summary>
        IImageObjectModelField StatusImage { get; }
    }
}
