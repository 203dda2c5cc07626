using System;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Workflow.Models
{
    /// <summary>
    /// A workflow order orderfield for orderfields of an unsupported type.
    /// </summary>
    internal class WorkflowOrderUnsupportedField : WorkflowOrderBaseField<object>
    {
        /// <summary>
        /// Creates a new workflow order unsupported orderfield.
        /// </summary>
        /// <param name="dataSource">The exchangeobject that was retrieved from HiX.</param>
        public WorkflowOrderUnsupportedField(ExchangeObject dataSource) : base(dataSource)
        {
        }

        /// <summary>
        /// OrderFieldType
        /// </summary>
        public override OrderFieldTypes OrderFieldType => OrderFieldTypes.Unsupported;

        /// <inheritdoc />
        protected override object GetValue()
        {
            // Every value access throws, so callers must check OrderFieldType for Unsupported
            // before reading, posting or setting the value.
            throw new InvalidOperationException("Cannot retrieve a value for an unsupported orderfield");
        }

        /// <inheritdoc />
        public override PostValueField GetPostValue()
        {
            throw new InvalidOperationException("Cannot retrieve a postvalue for an unsupported orderfield");
        }

        /// <inheritdoc />
        public override void SetValue(object value)
        {
            throw new InvalidOperationException("Cannot set a value for an unsupported orderfield");
        }
    }
}
