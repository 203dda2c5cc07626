using System;
using System.ComponentModel;
using System.Xml;

namespace ZenreNor.MacAllan
{
    /// <summary>
    /// Provides methdos to convert a string value into a typed value, and visa versa.
    /// </summary>
    internal class ValueStreamer
    {
        /// <summary>
        /// The string value that is to be interpreted as a null string.
        /// </summary>
        private const string NullValue = "{x:Null}";

        /// <summary>
        /// Converts the specified typed value into a string value.
        /// </summary>
        /// <param name="value">The typed value to convert.</param>
        /// <returns>The string value of the specified typed value.</returns>
        internal static string ValueToString(object? value)
        {
            if (value == null)
            {
                return NullValue;
            }

            Type type = value.GetType();
            if (type == typeof(string))
            {
                var stringToStream = (string)value;

                // A string that looks like the null marker, after leading backslashes and spaces,
                // gets one more backslash in front. For example, "{x:Null}" becomes "\{x:Null}",
                // and StringToValue removes that one backslash again.
                if (stringToStream.TrimStart('\\', ' ') == NullValue)
                {
                    stringToStream = FormattableString.Invariant($"\\{stringToStream}");
                }
                return stringToStream;
            }
            if (type == typeof(int))
            {
                return XmlConvert.ToString((int)value);
            }
            if (type == typeof(bool))
            {
                return XmlConvert.ToString((bool)value);
            }
            if (type == typeof(DateTime))
            {
                // The DateTime is written as local time with an offset; StringToValue reads it
                // back in the same mode.
                return XmlConvert.ToString((DateTime)value, XmlDateTimeSerializationMode.Local);
            }
            if (type == typeof(double))
            {
                return XmlConvert.ToString((double)value);
            }
            // Object and collection checks come before the enum and TypeConverter checks, so those
            // types always use ObjectHelper streaming.
            if (ObjectHelper.IsAssignableFromObject(type))
            {
                return ObjectHelper.ObjectToStream(value);
            }
            if (ObjectHelper.IsAssignableFromCollection(type))
            {
                return ObjectHelper.CollectionToStream(value);
            }
            if (type.IsEnum)
            {
                // An enum is written by its name, and Enum.Parse reads it back.
                return value.ToString(); // No address space conversion for enums
            }
            if (type.GetCustomAttributes(typeof(TypeConverterAttribute), true).Length > 0)
            {
                var typeConverterAttr = type.GetCustomAttributes(typeof(TypeConverterAttribute), true)[0] as TypeConverterAttribute;
                // The converter type is resolved through Type.GetType by name; a name that does
                // not resolve makes CreateInstance throw.
                var typeConverter = (Activator.CreateInstance(Type.GetType(typeConverterAttr!.ConverterTypeName))) as TypeConverter;
                return typeConverter!.ConvertToString(value);
            }
            // Unsupported types are rejected here rather than falling back to ToString, so every
            // value written can be read back.
            throw new InvalidOperationException(FormattableString.Invariant($"Unknown type: {type}"));
        }

        /// <summary>
        /// Converts a string into a typed value of the specified type.
        /// </summary>
        /// <param name="value">The string value to convert.</param>
        /// <param name="valueType">The type to convert the string value into.</param>
        /// <returns>The typed value of the specified string.</returns>
        internal static object? StringToValue(string? value, Type? valueType)
        {
            // This overload throws on errors.
            return StringToValue(value, valueType, true, out _);
        }

        /// <summary>
        /// Converts a string into a typed value of the specified type.
        /// </summary>
        /// <typeparam name="T">The type to convert the string value into.</typeparam>
        /// <param name="value">The string value to convert.</param>
        /// <returns>The typed value of the specified string.</returns>
        internal static T StringToValue<T>(string value)
        {
            return (T)StringToValue(value, typeof(T), true, out _)!;
        }

        /// <summary>
        /// Attempts to convert a string into a typed value of the specified type.
        /// </summary>
        /// <typeparam name="T">The type to convert the string value into.</typeparam>
        /// <param name="value">The string value to convert.</param>
        /// <param name="resultValue">The result value of the conversion.</param>
        /// <returns><c>true</c> if the conversion succeeded; otherwise <c>false</c>.</returns>
        internal static bool TryStringToValue<T>(string value, out T resultValue)
        {
            // With throwErrors false, every failure ends up as false here instead of an exception.
            object? tempValue = StringToValue(value, typeof(T), false, out bool conversionSucceeded);
            if (conversionSucceeded && tempValue == null && default(T) != null)
            {
                conversionSucceeded = false;
            }
            if (conversionSucceeded)
            {
                resultValue = (T)tempValue!;
            }
            else
            {
                resultValue = default;
            }
            return conversionSucceeded;
        }

        /// <summary>
        /// Convert a string into a typed value of the specified type.
        /// </summary>
        /// <param name="value">The string value to convert.</param>
        /// <param name="valueType">The type to convert the string value into.</param>
        /// <param name="throwErrors">Whether this method is allowed to throw exceptions on errors. If <c>false</c> a exception is never thrown.</param>
        /// <param name="succeeded">Whether the conversion succeeded.</param>
        /// <returns>The typed value of the specified string.</returns>
        internal static object? StringToValue(string? value, Type? valueType, bool throwErrors, out bool succeeded)
        {
            succeeded = true;
            try
            {
                // The exact marker maps to null for any target type, even a value type, before
                // valueType is checked; the null check on valueType comes after it.
                if (value == NullValue)
                {
                    return null;
                }

                if (valueType == null)
                {
                    throw new ArgumentNullException(nameof(valueType));
                }

                // A nullable type is converted as its underlying type, so "5" read as int? gives a
                // boxed int.
                if (TypeUtil.TryGetNullableType(valueType, out Type? nullableType))
                {
                    valueType = nullableType;
                }

                if (valueType == typeof(string))
                {
                    // A null value reaches this point and throws NullReferenceException. Only one
                    // leading character is removed, which undoes one escape added by
                    // ValueToString.
                    if (value.TrimStart('\\', ' ') == NullValue)
                    {
                        value = value.Substring(1);
                    }
                    return value;
                }
                if (valueType == typeof(int))
                {
                    return XmlConvert.ToInt32(value);
                }
                if (valueType == typeof(bool))
                {
                    // The value is lower-cased first so that "True" is accepted as well as "true".
                    return XmlConvert.ToBoolean(value.ToLowerInvariant()); // in .NET true = "True", but in JavaScript true = "true"
                }
                if (valueType == typeof(DateTime))
                {
                    return XmlConvert.ToDateTime(value, XmlDateTimeSerializationMode.Local);
                }
                if (valueType == typeof(double))
                {
                    return XmlConvert.ToDouble(value);
                }
                if (ObjectHelper.IsAssignableFromObject(valueType))
                {
                    return ObjectHelper.StreamToObject(value);
                }
                if (ObjectHelper.IsAssignableFromCollection(valueType))
                {
                    return ObjectHelper.StreamToCollection(value);
                }
                if (valueType.IsEnum)
                {
                    return Enum.Parse(valueType, value);
                }
                if (valueType.GetCustomAttributes(typeof(TypeConverterAttribute), true).Length > 0)
                {
                    var typeConverterAttr = valueType.GetCustomAttributes(typeof(TypeConverterAttribute), true)[0] as TypeConverterAttribute;
                    var typeConverter = (Activator.CreateInstance(Type.GetType(typeConverterAttr!.ConverterTypeName))) as TypeConverter;
                    return typeConverter!.ConvertFrom(value);
                }
                // This branch comes last, so a target of object gets the raw string back.
                if (valueType == typeof(object))
                {
                    return value;
                }
                throw new InvalidOperationException(FormattableString.Invariant($"Unknown type: {valueType}"));
            }
            catch when (!throwErrors)
            {
                // Only reached when throwErrors is false; otherwise the exception passes on to the
                // caller.
                succeeded = false;
                return null;
            }
        }
    }
}
