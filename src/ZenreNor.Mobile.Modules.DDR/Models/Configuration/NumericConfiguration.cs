/*
 * Exposes a numeric question's minimum, maximum and decimal count from its exchange object. A
 * shared criteria flag picks how each bound is read: from string fields parsed with the invariant
 * culture, or from typed legacy fields. On both paths a bound reads as null when minimum and
 * maximum are equal.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.DDR.Legacy;
using ZenreNor.Mobile.Modules.DDR.Publics.Models.Configuration;
using ZenreNor.PlatformServices.Shared.Protocol;
using JetBrains.Annotations;
using System.Globalization;

namespace ZenreNor.Mobile.Modules.DDR.Models.Configuration
{
	/// <summary>
	/// Provides a configuration for a numeric question.
	/// </summary>
	/// <inheritdoc />
	[UsedImplicitly]
	[Model("VRLIJST_NUMCONF")]
	public class NumericConfiguration : BaseConfiguration, INumberConfiguration
	{
		/// <inheritdoc />
		public NumericConfiguration(ExchangeObject dataSource) : base(dataSource)
		{
		}

		/// <inheritdoc />
		public double? MinValue
		{
			get
			{
				// With the flag set, bounds arrive as strings, and an empty or missing string
				// means no minimum.
				if (QuestionnaireCriteriaHolder.Instance.SupportsNullableNumericConfigurations)
				{
					var minimumValue = this["MinimumValue"]?.Value as string;
					if (string.IsNullOrEmpty(minimumValue))
					{
						return null;
					}

					var maximumValue = this["MaximumValue"]?.Value as string;
					// Equal strings, such as "0" and "0", mean no range was configured.
					if (minimumValue == maximumValue)
					{
						return null;
					}

					return double.Parse(minimumValue, CultureInfo.InvariantCulture);
				}

				// The legacy path uses the typed fields; with 5 and 5 this returns null.
				var minValue = (double) this["MinValue"]?.Value;
				var maxValue = (double) this["MaxValue"]?.Value;
				return minValue == maxValue ? (double?) null : minValue;
			}
		}

		/// <inheritdoc />
		public double? MaxValue
		{
			get
			{
				if (QuestionnaireCriteriaHolder.Instance.SupportsNullableNumericConfigurations)
				{
					var maximumValue = this["MaximumValue"]?.Value as string;
					if (string.IsNullOrEmpty(maximumValue))
					{
						return null;
					}

					// This is the same equality rule as in MinValue, so equal bounds make both
					// properties null.
					if (this["MinimumValue"]?.Value as string == maximumValue)
					{
						return null;
					}

					return double.Parse(maximumValue, CultureInfo.InvariantCulture);
				}

				var minValue = (double) this["MinValue"]?.Value;
				var maxValue = (double) this["MaxValue"]?.Value;
				return minValue == maxValue ? (double?) null : maxValue;
			}
		}

		/// <inheritdoc />
		public int Decimals => (int) this["Decimals"].Value;
	}
}
