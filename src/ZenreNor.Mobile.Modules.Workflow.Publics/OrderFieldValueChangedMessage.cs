using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;

namespace ZenreNor.Mobile.Modules.Workflow.Publics
{
    /// <summary>
    /// Message informing a registered listener about the value has changed of a field of an order. The order has been identified by the Workflow property.
    /// </summary>
    /// <seealso cref="ZenreNor.Mobile.Core.IMessage" />
    public class OrderFieldValueChangedMessage : IMessage
    {
        /// <summary>
        /// Gets the old value.
        /// </summary>
        public object OldValue { get; }

        /// <summary>
        /// Gets the new value.
        /// </summary>
        public object NewValue { get; }

        /// <summary>
        /// Gets the workflow.
        /// </summary>
        public IWorkflow Workflow { get; }

        /// <summary>
        /// Gets the path of the field in the workflow field data structure. Is equal to the IWorkflowOrderField.Path.
        /// </summary>
        public string FieldPath { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="OrderFieldValueChangedMessage"/> class.
        /// </summary>
        /// <param name="workflow">The workflow.</param>
        /// <param name="fieldPath">The field path.</param>
        /// <param name="oldValue">The old value.</param>
        /// <param name="newValue">The new value.</param>
        public OrderFieldValueChangedMessage(IWorkflow workflow, string fieldPath, object oldValue, object newValue)
        {
            // Stored as given, with no null check; receivers match the order by reference to this
            // workflow.
            Workflow = workflow;
            // Same path as IWorkflowOrderField.Path, so receivers can find the changed field
            // without a type check.
            FieldPath = fieldPath;
            // Old and new values are untyped and may be null, so receivers must cast them by the
            // field type.
            OldValue = oldValue;
            NewValue = newValue;
        }
    }
}
