// Stand-in for the hospital's platform server: a field that the server works out itself, the sum of numbers that its
// object holds ("sum" in the data file, see the README), computed when the answer is built, after the posted objects
// are laid over the record's, so that a total counts what was posted.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Server
{
    /// <summary>A computed field's value: the sum of the numbers at its paths ("BalanceItems.Value": each item's Value; a leading "-" subtracts).</summary>
    internal sealed class Sum
    {
        /// <summary>The data file writes numbers in texts with a decimal comma ("0,5"); a sum given as text is written so too.</summary>
        private static readonly NumberFormatInfo DecimalComma = new NumberFormatInfo { NumberDecimalSeparator = ",", NumberGroupSeparator = "." };
        private readonly List<string> _paths;
        private readonly string _format;

        public Sum(JsonElement paths, string format)
        {
            _paths = paths.ValueKind == JsonValueKind.Array ? paths.EnumerateArray().Select(p => p.GetString()).ToList() : new List<string> { paths.GetString() };
            _format = format;
        }

        /// <summary>
        /// The sum over the object: a number, or for a text field the number in the field's "format" (e.g. "+0.# ml;-0.# ml");
        /// a path whose first field the object lacks reads the answer's top object (a nested detail's total of its parent's balance).
        /// </summary>
        public object Of(ObjectSpec spec, ExchangeFieldValueType type, ObjectSpec top)
        {
            IEnumerable<double> At(string[] path) => Values(spec.Fields.ContainsKey(Store.FieldName(path[0])) ? spec : top, path);
            double sum = _paths.Sum(p => p.StartsWith("-", StringComparison.Ordinal) ? -At(p.Substring(1).Split('.')).Sum() : At(p.Split('.')).Sum());
            return type == ExchangeFieldValueType.String ? sum.ToString(_format, DecimalComma) : (object)sum;
        }

        /// <summary>The numbers at the path: a nested object's or each collection item's fields, down to a field whose value reads as a number.</summary>
        private static IEnumerable<double> Values(ObjectSpec spec, string[] path)
        {
            if (spec == null || !spec.Fields.TryGetValue(Store.FieldName(path[0]), out var field))
            {
                return Enumerable.Empty<double>();
            }

            if (path.Length > 1)
            {
                return (field.Collection ?? new List<ObjectSpec> { field.Object }).SelectMany(o => Values(o, path.Skip(1).ToArray()));
            }

            return double.TryParse(Convert.ToString(field.Value, CultureInfo.InvariantCulture)?.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out var number)
                ? new[] { number } : Enumerable.Empty<double>();
        }
    }
}
