using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Core.Data
{
    /// <summary>
    /// Represents an object model field which will be added on runtime.
    /// </summary>
    /// <typeparam name="TValue">The type of the underlying field value.</typeparam>
    public sealed class DynamicObjectModelField<TValue> : CustomObjectModelField<TValue>
    {
        public DynamicObjectModelField(string fieldName, ExchangeFieldValueType valueType, TValue value) : base(fieldName, valueType, value)
        {
        }

        /// <summary>
        /// Fields added at runtime are editable and never required.
        /// </summary>
        public override bool IsReadOnly => false;

        public override bool? IsRequired => false;

        public override string Tooltip => null;
    }
}
