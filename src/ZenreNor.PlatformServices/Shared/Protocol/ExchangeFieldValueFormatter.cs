/*
 * Turns an ExchangeFieldValue into display text. Format hands the value to FormatValue, which
 * picks a per-type virtual method from ValueType after converting the stored object to that type,
 * so a subclass can change one kind of output by overriding a single method. Numbers and dates use
 * the invariant culture. Most missing values become an empty string. Images, blobs, nested objects
 * and collections print a fixed placeholder word instead of their content.
 */
using System;
using System.Globalization;
namespace ZenreNor.PlatformServices.Shared.Protocol
{
    public class ExchangeFieldValueFormatter
    {
        /// <summary>
        /// Non-virtual entry point; the output is produced entirely by the protected virtual
        /// methods below, so subclasses change results by overriding those.
        /// </summary>
        public string Format(ExchangeFieldValue value)
        {
            return FormatValue(value);
        }

        protected virtual string FormatValue(ExchangeFieldValue value)
        {
            // value must not be null, since its ValueType is read first. The 'as' conversions
            // yield null when the stored object has another type, so a mismatch prints as empty: a
            // boxed long stored under Integer gives null from 'as int?', and FormatInteger returns
            // string.Empty.
            switch (value.ValueType)
            {
                case ExchangeFieldValueType.Integer:
                    {
                        var newValue = value.Value as int?;
                        return this.FormatInteger(newValue);
                    }
                case ExchangeFieldValueType.Integer64:
                    {
                        var newValue = value.Value as long?;
                        return this.FormatInteger64(newValue);
                    }
                // The text kinds (String, Memo and the four URL kinds) print the stored text
                // unchanged; null or a non-string value becomes an empty string.
                case ExchangeFieldValueType.String:
                    {
                        return this.FormatString(value.Value as string);
                    }
                case ExchangeFieldValueType.Boolean:
                    {
                        var newValue = value.Value as bool?;
                        return this.FormatBool(newValue);
                    }
                case ExchangeFieldValueType.DateTime:
                    {
                        var newValue = value.Value as DateTime?;
                        return this.FormatDateTime(newValue);
                    }
                case ExchangeFieldValueType.Float:
                    {
                        var newValue = value.Value as double?;
                        return this.FormatFloat(newValue);
                    }
                case ExchangeFieldValueType.Currency:
                    {
                        // Currency reads the same double as Float; only FormatCurrency adds its
                        // prefix.
                        var newValue = value.Value as double?;
                        return this.FormatCurrency(newValue);
                    }
                case ExchangeFieldValueType.Object:
                    {
                        // Unlike most cases this is a direct cast, so a stored object of another
                        // type throws InvalidCastException instead of printing as empty; null
                        // still reaches FormatObject.
                        var newValue = (ExchangeObject)value.Value;
                        return this.FormatObject(newValue);
                    }
                case ExchangeFieldValueType.Collection:
                    {
                        // Direct cast as for Object: a wrong type throws, and null passes through.
                        var newValue = (ExchangeCollection)value.Value;
                        return this.FormatCollection(newValue);
                    }
                case ExchangeFieldValueType.Memo:
                    {
                        var newValue = value.Value as string;
                        return this.FormatMemo(newValue);
                    }
                case ExchangeFieldValueType.Blob:
                    {
                        var newValue = value.Value as byte[];
                        return this.FormatBlob(newValue);
                    }
                case ExchangeFieldValueType.Date:
                    {
                        var newValue = value.Value as DateTime?;
                        return this.FormatDate(newValue);
                    }
                case ExchangeFieldValueType.Time:
                    {
                        var newValue = value.Value as DateTime?;
                        return this.FormatTime(newValue);
                    }
                case ExchangeFieldValueType.Unknown:
                    {
                        return this.FormatUnknown(value.Value);
                    }
                case ExchangeFieldValueType.ImageUrl:
                    {
                        return this.FormatImageUrl(value.Value as string);
                    }
                case ExchangeFieldValueType.AudioUrl:
                    {
                        return this.FormatAudioUrl(value.Value as string);
                    }
                case ExchangeFieldValueType.VideoUrl:
                    {
                        return this.FormatVideoUrl(value.Value as string);
                    }
                case ExchangeFieldValueType.Url:
                    {
                        return this.FormatUrl(value.Value as string);
                    }
                case ExchangeFieldValueType.Image:
                    {
                        var newValue = value.Value as HiXImageValue;
                        return this.FormatImage(newValue);
                    }
                // Any ValueType not listed above prints the same way as Unknown.
                default:
                    {
                        return this.FormatUnknown(value.Value);
                    }
            }
        }

        protected virtual string FormatImage(HiXImageValue value)
        {
            // Returns the placeholder whether or not value is null.
            return "Image";
        }

        protected virtual string FormatImageUrl(string imageUrl)
        {
            return imageUrl ?? string.Empty;
        }

        protected virtual string FormatAudioUrl(string audioUrl)
        {
            return audioUrl ?? string.Empty;
        }

        protected virtual string FormatVideoUrl(string videoUrl)
        {
            return videoUrl ?? string.Empty;
        }

        protected virtual string FormatUrl(string url)
        {
            return url ?? string.Empty;
        }

        protected virtual string FormatUnknown(object value)
        {
            // The argument is ignored; every unknown value prints the same word.
            return "Unknown";
        }

        protected virtual string FormatTime(DateTime? value)
        {
            if (value.HasValue == false)
            {
                return string.Empty;
            }
            var newValue = value.Value;
            // Only UTC values are converted to the machine's local time zone; Local and
            // Unspecified values print as stored. In a zone at UTC+2, a UTC 12:00:00 prints as
            // 14:00:00.
            if (newValue.Kind == DateTimeKind.Utc)
            {
                newValue = newValue.ToLocalTime();
            }
            return string.Format(CultureInfo.InvariantCulture, "{0:HH:mm:ss}", newValue);
        }

        protected virtual string FormatDate(DateTime? value)
        {
            if (value.HasValue == false)
            {
                return string.Empty;
            }
            var newValue = value.Value;
            // The UTC conversion can move the day: a UTC 23:30 in a zone at UTC+2 prints the
            // following day's date.
            if (newValue.Kind == DateTimeKind.Utc)
            {
                newValue = newValue.ToLocalTime();
            }
            return string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd}", newValue);
        }

        protected virtual string FormatBlob(byte[] value)
        {
            // Returns the placeholder for any byte array, including null or empty.
            return "Blob";
        }

        protected virtual string FormatMemo(string value)
        {
            return value ?? string.Empty;
        }

        protected virtual string FormatCollection(ExchangeCollection value)
        {
            // A non-null collection prints only the placeholder word; its items are never
            // formatted.
            if (value == null)
            {
                return string.Empty;
            }
            return "SubCollection";
        }

        protected virtual string FormatObject(ExchangeObject value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            return "SubObject";
        }

        protected virtual string FormatCurrency(double? value)
        {
            if (value.HasValue == false)
            {
                return string.Empty;
            }
            // With the invariant culture, 12.5 prints as "currency: 12.5", with a dot on every
            // machine locale.
            return "currency: " + value.Value.ToString(CultureInfo.InvariantCulture);
        }

        protected virtual string FormatInteger(int? value)
        {
            if (value.HasValue == false)
            {
                return string.Empty;
            }
            return value.Value.ToString(CultureInfo.InvariantCulture);
        }

        protected virtual string FormatInteger64(long? value)
        {
            if (value.HasValue == false)
            {
                return string.Empty;
            }
            return value.Value.ToString(CultureInfo.InvariantCulture);
        }

        protected virtual string FormatFloat(double? value)
        {
            if (value.HasValue == false)
            {
                return string.Empty;
            }
            // The invariant culture keeps the output independent of the machine locale: 1234.5
            // always prints as "1234.5".
            return value.Value.ToString(CultureInfo.InvariantCulture);
        }

        protected virtual string FormatBool(bool? value)
        {
            if (value.HasValue == false)
            {
                return string.Empty;
            }

            // bool.ToString gives "True" or "False" regardless of culture.
            return value.Value.ToString();
        }

        protected virtual string FormatDateTime(DateTime? value)
        {
            if (value.HasValue == false)
            {
                return string.Empty;
            }
            var newValue = value.Value;
            if (newValue.Kind == DateTimeKind.Utc)
            {
                newValue = newValue.ToLocalTime();
            }
            // Same UTC-to-local rule as FormatTime; HH is the 24-hour clock, so 3 PM prints as 15.
            return string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss}", newValue);
        }

        protected virtual string FormatString(string value)
        {
            return value ?? string.Empty;
        }
    }
}
