/*
 * Holds a multi-line text order field that is posted as a memo, and only when its text is not
 * empty.
 */
namespace ZenreNor.Mobile.Modules.Workflow.Models
{
    using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
    using ZenreNor.PlatformServices.Shared.Protocol;

    internal class WorkflowOrderMemoField : WorkflowOrderStringField
    {
        public WorkflowOrderMemoField(ExchangeObject dataSource) : base(dataSource)
        {
        }

        public override OrderFieldTypes OrderFieldType => OrderFieldTypes.Memo;

        /// <inheritdoc />
        public override PostValueField GetPostValue()
        {
            if (!string.IsNullOrEmpty(Value))
            {
                // First turns CRLF and lone CR into LF, then turns every LF into CRLF, so mixed
                // line endings come out the same without being doubled.
                return new PostValueField(FieldName, PostValueFieldType.Memo, Value.Replace("\r\n", "\n").Replace('\r', '\n').Replace("\n", "\r\n"));
            }

            return null;
        }
    }
}
