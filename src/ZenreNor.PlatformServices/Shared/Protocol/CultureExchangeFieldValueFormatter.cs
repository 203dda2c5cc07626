/*
 * Formats exchange field values as text in one culture fixed at construction, overriding the typed
 * hooks of ExchangeFieldValueFormatter. Each date, time and numeric hook maps a null value to an
 * empty string.
 */
using System;
using System.Globalization;
using ZenreNor.PlatformServices.Shared.Localization;

namespace ZenreNor.PlatformServices.Shared.Protocol
{
    public class CultureExchangeFieldValueFormatter : ExchangeFieldValueFormatter
    {
        /// <summary>
        /// Assigned only in the constructor and read by every format method.
        /// </summary>
        private CultureInfo _currentCulture;
        public CultureExchangeFieldValueFormatter(CultureInfo culture)
        {
            _currentCulture = culture;
        }
        
        protected override string FormatBool(bool? value)
        {
            return LocalizationHelper.BooleanToString(value, _currentCulture);
        }

        protected override string FormatDateTime(DateTime? value)
        {
            if (!value.HasValue) return String.Empty;           
            // A value that matches either empty-date constant prints as the dash placeholder
            // instead of a date.
            if (value.Value == SharedConstants.CSDateTime.CSEMPTYDT || value.Value == SharedConstants.CSDateTime.CSEMPTYDATE)
                return " - - ";
            // Format "g" is the culture's short date followed by its short time.
            return value.Value.ToString("g", _currentCulture);
        }

        protected override string FormatDate(DateTime? value)
        {
            if (!value.HasValue) return String.Empty;            
            if (value.Value == SharedConstants.CSDateTime.CSEMPTYDATE || value.Value == SharedConstants.CSDateTime.CSEMPTYDT) 
                return " - - ";
            return value.Value.ToString("d", _currentCulture);
        }

        protected override string FormatTime(DateTime? value)
        {
            if (!value.HasValue) return String.Empty;
            // Format "t" is the culture's short time pattern, with no empty-constant check.
            return value.Value.ToString("t", _currentCulture);
        }

        protected override string FormatFloat(double? value)
        {
            if (!value.HasValue) return String.Empty;
            return value.Value.ToString(_currentCulture);
        }

        protected override string FormatInteger(int? value)
        {
            if (!value.HasValue) return String.Empty;
            return value.Value.ToString(_currentCulture);
        }

        protected override string FormatCurrency(double? value)
        {
            if (!value.HasValue) return String.Empty;
            // Format "C" adds the culture's currency symbol and decimals, e.g. 1234.5 in en-US
            // gives $1,234.50.
            return value.Value.ToString("C", _currentCulture);
        }
    }
}
