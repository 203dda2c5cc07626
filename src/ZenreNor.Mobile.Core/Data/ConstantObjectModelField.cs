namespace ZenreNor.Mobile.Core.Data {
	using ZenreNor.PlatformServices.Shared.Protocol;

	/// <summary>
	/// Implementation of <see cref="ObjectModelField"/> of a constant value.
	/// </summary>
	/// <typeparam name="TValue">The type of the held value.</typeparam>
	public sealed class ConstantObjectModelField<TValue> : CustomObjectModelField<TValue> {

		/// <summary>Initializes a new instance of the <see cref="ConstantObjectModelField{TValue}"/> class.</summary>
		/// <param name="fieldName">The name of this field.</param>
		/// <param name="fieldType">Type of the field.</param>
		/// <param name="value">The value of the field.</param>
		public ConstantObjectModelField(string fieldName, ExchangeFieldValueType fieldType, TValue value)
			: base(fieldName, fieldType, value) { }

		/// <summary>
		/// A constant field is never required, so required-value validation never fails for it.
		/// </summary>
		public override bool? IsRequired => false;

		public override string Tooltip => null;
	}
}
