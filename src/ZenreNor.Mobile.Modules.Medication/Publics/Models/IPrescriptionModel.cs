using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Medication.Publics.Models
{
    /// <summary>
    /// A prescription of the patient.
    /// </summary>
    public interface IPrescriptionModel : IObjectModel
    {
        /// <summary>
        /// The warnings on the prescription.
        /// </summary>
        IEnumerable<IWarningModel> Warnings { get; }

        /// <summary>
        /// Whether the prescription is paused.
        /// </summary>
        bool Paused { get; }
    }
}
