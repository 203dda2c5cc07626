/*
 * Maps a type code string to ParameterType and falls back to Unknown.
 */
using System;
using ZenreNor.Mobile.Modules.Measurements.Publics.Enumerations;

namespace ZenreNor.Mobile.Modules.Measurements.Extensions
{
    public static class EnumerationHelpers
    {
        public static ParameterType ParameterTypeFromString(string str)
        {
            if (string.IsNullOrWhiteSpace(str))
            {
                return ParameterType.Unknown;
            }

            // Only the first character counts: its char code is cast to the enum, and a code that
            // is not defined falls back to Unknown.
            var type = (ParameterType)str[0];

            if (Enum.IsDefined(typeof(ParameterType), type))
            {
                return type;
            }

            return ParameterType.Unknown;
        }
    }
}
