namespace ZenreNor.Mobile.Core.Data {
	using System.Collections;
	using System.Linq;

	public abstract partial class CustomObjectModelField<TValue> {

		/// <summary>
		/// Gets whether the value counts as filled in for a required field: not null, not a blank text and not an empty collection.
		/// </summary>
		private bool MeetsRequiredValue() {
			object value = this.Value;
			switch (value) {
				case null:
					return false;
				case string text:
					return !string.IsNullOrWhiteSpace(text);
				case IEnumerable items:
					return items.Cast<object>().Any();
				default:
					return true;
			}
		}
	}
}
