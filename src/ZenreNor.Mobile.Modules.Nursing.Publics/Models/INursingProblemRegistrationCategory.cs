using System.Collections.Generic;
using System.Linq;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Nursing.Publics.Models
{
    /// <summary>
    /// Represents a collection of <see cref="IProblemRegistration"/>
    /// grouped by a PredefinedProblemGroup.
    /// </summary>
    public interface INursingProblemRegistrationCategory :
        IObjectModel, ISupportsValidation, ICanBeValidated, IGrouping<string, IProblemRegistration>
    {
        /// <summary>
        /// Group that contains this collection.
        /// </summary>
        IEnumerable<IProblemRegistration> ProblemRegistrations { get; }
    }
}
