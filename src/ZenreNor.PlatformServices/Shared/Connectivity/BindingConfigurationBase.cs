/*
 * Abstract base for binding configuration types: subclasses supply an identifier string and a copy
 * of themselves, and GetValueAsId turns single setting values into text fragments they can use in
 * that identifier. Integers use the invariant culture, booleans and URIs their ToString, time
 * spans an hours:minutes:seconds form and enums their name, while null becomes the literal "null".
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Reflection;

namespace ZenreNor.PlatformServices.Shared.Connectivity
{
    public abstract class BindingConfigurationBase<TConfigType>
    {
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
        public abstract string CreateIdentifier();
        public abstract TConfigType Clone();

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods",
            MessageId = "1")]
        protected virtual string GetValueAsId<T>(T value)
        {
            // A null reference and an empty nullable both give "null", so an unset int? and a null
            // Uri produce the same fragment.
            if (value == null)
            {
                return "null";
            }
            else if (value is int?)
            {
                return ((int?)(object)value).Value.ToString(CultureInfo.InvariantCulture);
            }
            else if (value is int)
            {
                return ((int)(object)value).ToString(CultureInfo.InvariantCulture);
            }
            else if (value is long?)
            {
                return ((long?)(object)value).Value.ToString(CultureInfo.InvariantCulture);
            }
            else if (value is long)
            {
                return ((long)(object)value).ToString(CultureInfo.InvariantCulture);
            }
            else if (value is TimeSpan?)
            {
                var tmpValue = ((TimeSpan?)(object)value).Value;
                // Hours come from TotalHours truncated, so days fold into the first field with no
                // padding and fractions of a second are dropped: 1 day, 2 h, 3 min, 4 s gives
                // "26:3:4".
                return String.Concat(((int)tmpValue.TotalHours).ToString(), ":",
                    tmpValue.Minutes.ToString(), ":",
                    tmpValue.Seconds.ToString());
            }
            else if (value is TimeSpan)
            {
                var tmpValue = (TimeSpan)(object)value;
                return String.Concat(((int)tmpValue.TotalHours).ToString(), ":",
                    tmpValue.Minutes.ToString(), ":",
                    tmpValue.Seconds.ToString());
            }
            else if (value is bool?)
            {
                return ((bool?)(object)value).Value.ToString();
            }
            else if (value is bool)
            {
                return ((bool)(object)value).ToString();
            }
            else if (value is Uri)
            {
                return ((Uri)(object)value).ToString();
            }
            else
            {
                // The nullable wrapper is stripped before the IsEnum check, so enums are handled
                // whether passed directly or as a nullable; a non-null nullable enum boxes to the
                // enum value and ToString gives its name.
                var type = typeof(T);
                if (type.IsConstructedGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>))
                {
                    type = type.GenericTypeArguments[0];
                }

                if (type.GetTypeInfo().IsEnum)
                {
                    return value.ToString();
                }
            }

            // Every type not matched above, such as string or double, ends here with
            // NotImplementedException.
            throw new NotImplementedException();
        }
    }
}
