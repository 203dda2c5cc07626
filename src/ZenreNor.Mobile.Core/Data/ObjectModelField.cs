/*
 * Wraps a single ExchangeField as a model field, taking its name, value type and value once at
 * construction and reading the read-only, required, tooltip and validation state from the exchange
 * field on every access.
 */
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Core.Data
{
    public class ObjectModelField : CustomObjectModelField<object>
    {
        public ObjectModelField(string fieldName, ExchangeField dataSource) : base(fieldName, dataSource.Value.ValueType, dataSource.Value.Value)
        {
            DataSource = dataSource;
        }

        public ExchangeField DataSource { get; private set; }

        /// <summary>
        /// The field is read-only only when both the base and the exchange field say so.
        /// </summary>
        public override bool IsReadOnly => base.IsReadOnly && DataSource.ReadOnly;

        public override bool? IsRequired => DataSource.IsRequired;

        public override string Tooltip => DataSource.Tooltip;

        protected override ValidationResults ValidationResults => DataSource.ValidationResults;
    }
}
