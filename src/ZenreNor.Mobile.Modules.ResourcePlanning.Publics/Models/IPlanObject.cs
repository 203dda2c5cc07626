using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Models
{
    /// <summary>
    /// This interface contains data needed in this plugin for a plan object.
    /// The plugin defines this data model. The implementer of this plugin should add their
    /// own implementation for this interface and newly interface requirements are added.
    /// </summary>
    public interface IPlanObject : IObjectModel, ISupportsValidation, ICanBeValidated
    {
        /// <summary>
        /// This is the class id that denominates what type of plan object this is.
        /// </summary>
        string LinkedObjectClassId { get; }

        /// <summary>
        /// A plan object can have a linked appointment.
        /// If this is the case then LinkedObjectClassId is <see cref="SupportedPlanObjects.Appointment" /> 
        /// and this property contains an <see cref="IObjectModel" />.
        /// </summary>
        IObjectModel LinkedAppointment { get; }

        /// <summary>
        /// A plan object can have a linked surgical procedure.
        /// If this is the case then LinkedObjectClassId is <see cref="SupportedPlanObjects.SurgicalProcedure" /> 
        /// and this property contains an <see cref="IObjectModel" />.
        /// </summary>
        IObjectModel LinkedSurgicalProcedure { get; }
    }
}
