/*
 * Holds an order together with optional override fields for its start date, requesting physician
 * and location. Each derived property reads the override field when it is set and otherwise falls
 * back to the order's own value.
 */
using System;
using ZenreNor.Mobile.Modules.Workflow.Models;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Workflow.Classes
{
    internal class DBCRelatedOrderData
    {
        public DBCRelatedOrderData(IWorkflow order)
        {
            Order = order;
        }

        internal IWorkflow Order { get; }

        internal WorkflowOrderBaseField<DateTime?> StartDateField { get; set; }

        internal DateTime? StartDate => StartDateField != null ? StartDateField.Value : Order.StartDate;

        internal WorkflowOrderObjectField RequestingPhysicianField { get; set; }

        /// <summary>
        /// When the override field is set but has no value, the result is null; it does not fall
        /// back to the order's requesting doctor.
        /// </summary>
        internal HiXObjectReference RequestingPhysician => RequestingPhysicianField != null
            ? RequestingPhysicianField.Value?.ObjectId
            : Order.RequestingDoctor?.ObjectId;

        internal WorkflowOrderObjectField LocationField { get; set; }

        internal HiXObjectReference Location =>LocationField != null
            ? LocationField.Value?.ObjectId
            : Order.Location?.ObjectId;
    }
}
