using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using System.Collections.Generic;

namespace ZenreNor.Mobile.Modules.Patient.Publics.Models
{
    /// <summary>
    /// Represents contact information of a patient
    /// </summary>
    public interface IPatientContact : IObjectModel, ISupportsValidation
    {
        /// <summary>
        /// Name of the patient contact
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Telephone number of the patient contact
        /// </summary>
        string Telephone1 { get; }

        /// <summary>
        /// Second telephone number of the patient contact
        /// </summary>
        string Telephone2 { get; }

        /// <summary>
        /// Relation of the patient contact
        /// </summary>
        string Relation { get; }

        /// <summary>
        /// Alias for the relation of the patient contact
        /// </summary>
        string RelatieAlias { get; }

        /// <summary>
        /// Additional properties for the patient contact
        /// </summary>
        IEnumerable<IPatientContactProperty> Properties { get; }
    }
}
