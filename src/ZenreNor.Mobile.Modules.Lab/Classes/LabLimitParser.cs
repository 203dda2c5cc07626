namespace ZenreNor.Mobile.Modules.Lab.Classes
{
    using System.Collections.Generic;
    using System.Globalization;

    /// <summary>
    /// Parser that can detect reference additions in a lab result description.
    /// </summary>
    public class LabLimitParser
    {
        /// <summary>
        /// Parses the given text and returns the located reference limits. 
        /// Requires the limits to be placed at the end of whatever text is given. 
        /// Limits can be given by saying something is bigger than some numeric value, once in a while it happens that a limit is written with "-" or ",". 
        /// </summary>
        /// <param name="limit">Text to analyze</param>
        /// <returns>An object containing the found limits</returns>
        public static LabLimit Parse(string limit)
        {
            // Null or empty input gives Unknown style with Min 0 and Max MaxValue.
            if (string.IsNullOrEmpty(limit))
                return new LabLimit();

            var parsedResult = new LabLimit();
            parsedResult.OriginalValue = limit.Trim();

            // Commas become dots so that "1,025" parses as 1.025 under the invariant culture.
            if (parsedResult.OriginalValue.Contains(","))
            {
                //1+ result values are presented with ',' instead of '.' as in 1.025
                parsedResult.OriginalValue = parsedResult.OriginalValue.Replace(",", ".");
            }

            double limitValue;

            // If the number after ">" does not parse, the style stays BiggerThan and Min stays 0.
            if (parsedResult.OriginalValue.StartsWith(">", System.StringComparison.Ordinal))
            {
                parsedResult.Style = LimitStyle.BiggerThan;

                if (double.TryParse(parsedResult.OriginalValue.Substring(1).Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out limitValue))
                {
                    parsedResult.Min = limitValue;
                }
            }

            else if (parsedResult.OriginalValue.StartsWith("<", System.StringComparison.Ordinal))
            {
                parsedResult.Style = LimitStyle.SmallerThan;
                if (double.TryParse(parsedResult.OriginalValue.Substring(1).Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out limitValue))
                {
                    parsedResult.Max = limitValue;
                }

            }

            else if (parsedResult.OriginalValue.Contains("-"))
            {
                var splittedValues = new List<string>();
                string input = parsedResult.OriginalValue;

                int foundIndexAt = -1;
                int searchFrom = 0;
                int startIndexOfSplit = 0;
                int splitLength = 0;

                bool findSecondBetween = false;
                //split at the first - that is not a leading sign
                do
                {
                    // Splits the text at the first "-" past index 0, so a leading minus stays on
                    // the first number; the remaining text becomes the second part. Example: "-1 -
                    // 2" gives "-1 " and " 2".
                    foundIndexAt = input.IndexOf("-", searchFrom, System.StringComparison.OrdinalIgnoreCase);
                    // The first "-" at index 0 is skipped; once a split has been made, only the
                    // end of the text (-1) adds the last part.
                    if (foundIndexAt > 0 && findSecondBetween == false || foundIndexAt == -1)
                    {
                        if (findSecondBetween == false)
                        {
                            findSecondBetween = true;
                        }

                        //unless not found, else we will the rest text of the intput text as last split string
                        splitLength = foundIndexAt != -1 ? foundIndexAt - startIndexOfSplit : input.Length - startIndexOfSplit;

                        splittedValues.Add(input.Substring(startIndexOfSplit, splitLength));

                        //set the start index of the split next to the -
                        startIndexOfSplit = foundIndexAt + 1;

                    }
                    searchFrom = foundIndexAt + 1;
                } while (foundIndexAt != -1);

                // Only two parts make a range. A lone " -" trims to "-" and gives a single part,
                // so the style stays Unknown.
                if (splittedValues.Count == 2)
                {
                    parsedResult.Style = LimitStyle.Range;

                    if (double.TryParse(splittedValues[0].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out limitValue)
                        && double.TryParse(splittedValues[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out double maxValue))
                    {
                        // Min and Max are ordered, so "1 - -2" gives -2 to 1.
                        parsedResult.Min = limitValue < maxValue ? limitValue : maxValue;
                        parsedResult.Max = maxValue > limitValue ? maxValue : limitValue;
                    }
                    else
                    {
                        // A range whose two parts do not both parse, such as "- NEG.", falls back
                        // to a default Unknown limit.
                        return new LabLimit();
                    }
                }

                //otherwise ignore (case: -5)
            }

            return parsedResult;
        }

        public static void Test()
        {
            // The samples cover ranges, signs, negatives and text that is not numeric.
            var testValues = new string[]
            {
                "0.00 - 0.14",
                "1.000 - 1.025",
                ">90",
                "<90",
                "- - -",
                "- NEG.",
                "Geen",
                " -",
                "40 - 75",
                "-1 - 2",
                "1 - -2",
                "-1 - -2"
            };

            foreach (var value in testValues)
            {
                Parse(value);
            }
        }
    }
}
