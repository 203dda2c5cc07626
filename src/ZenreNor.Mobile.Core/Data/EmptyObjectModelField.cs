using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Core.Data
{
    /// <summary>
    /// Represents an object model field which has a null value.
    /// </summary>
    public sealed class EmptyObjectModelField : CustomObjectModelField<object>
    {
        /// <summary>
        /// Carries an unknown value type and a null value, so consumers cannot infer a type from
        /// it.
        /// </summary>
        public EmptyObjectModelField(string fieldName) : base(fieldName, ExchangeFieldValueType.Unknown, null)
        {
        }

        public override bool? IsRequired => false;

        public override string Tooltip => null;
    }
}
