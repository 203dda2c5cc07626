/*
 * Replaces only the last occurrence of a substring; ToControllerPrefix uses it to drop the last
 * "Controller", ignoring case under the current culture.
 */
using System;

namespace ZenreNor.Mobile.Modules.GenericBalance.Extensions {
	public static class StringExtensions {
		public static string ToControllerPrefix(this string source) {
			return source.ReplaceLast("Controller", "", StringComparison.CurrentCultureIgnoreCase);
		}

		public static string ReplaceLast(
			this string source,
			string oldValue,
			string newValue,
			StringComparison comparison
		) {
			var place = source.LastIndexOf(oldValue, comparison);
			if (place < 0)
				return source;
			var end = place + oldValue.Length;

			// For "BalanceController": place 7, end 17, giving "Balance".
			return source.Substring(
				0,
				place
			)
			+ newValue
			+ source.Substring(
				end,
				source.Length - end
			);
		}

	}
}
