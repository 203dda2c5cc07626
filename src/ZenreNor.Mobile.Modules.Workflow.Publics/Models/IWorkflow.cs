using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;

namespace ZenreNor.Mobile.Modules.Workflow.Publics.Models
{
    /// <summary>
    /// Represents a Workflow
    /// </summary>
    public interface IWorkflow : IObjectModel
    {
        /// <summary>
        /// Retrieves the workflow data field by using its name.
        /// Valid field names: see Hix DDR WorkflowDataFields and WorkflowSourceDataFields.
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns>The value of the workflow field of the Workflow, or null if field unknown.</returns>
        object GetFieldValue(string fieldName);

        /// <summary>
        /// Typed fields below give easy access; GetFieldValue covers every other field by name.
        /// </summary>
        IObjectModel RequestingDoctor { get;}

        IObjectModel RequestingDepartment { get; }

        IObjectModel DeviantOrganizationToCharge { get; }

        string ContactNumber { get; }

        /// <summary>
        /// Untyped IObjectModel, so callers must cast to the model they expect.
        /// </summary>
        IObjectModel DBC { get; }

        DateTime? EndDate { get; }

        /// <summary>
        /// Date, time and date-time are given apart and can be null; an unset part does not mean
        /// midnight.
        /// </summary>
        DateTime? EndDateTime { get; }

        TimeSpan? EndTime { get; }

        string PreferredDuration { get; }

        IObjectModel Indication { get; }

        /// <summary>
        /// Typed as object, so the value's shape is not fixed by this contract.
        /// </summary>
        object DoctorCCs { get; }

        IObjectModel Location { get; }

        IRole OnBehalfOfRole { get; }

        string Description { get; }

        IRecipient Recipient { get; }

        string Comment { get; }

        IPriority Priority { get; }

        string ReportNumber { get; }

        string SignalNumber { get; }

        /// <summary>
        /// OrderHasSettingFieldMessage tells listeners whether this field is present on the order.
        /// </summary>
        IObjectModel Setting { get; }

        DateTime? StartDate { get; }

        DateTime? StartDateTime { get; }

        TimeSpan? StartTime { get; }

        IRecurrencePatternDefinition RecurrencePattern { get; }

        IObjectModel SettingLinkedObject { get; }
    }
}
