/*
 * Builds Java UUIDs from 16-bit Bluetooth numbers by joining them to a base UUID suffix, and
 * converts .NET Guids to Java UUIDs through their string form.
 */
using Java.Util;
using System;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid.Barcodes
{
    internal static class BluetoothUtils
    {
        public static UUID GetUUIDWithBase(this string bluetooth16bitnumber)
        {
            return GetUUID(bluetooth16bitnumber, "0000-1000-8000-00805f9b34fb");
        }

        public static UUID GetUUID(this string bluetooth16bitnumber, string baseUUID)
        {
            // For example, "0x180F" is stripped to "180F" and yields
            // "0000180F-0000-1000-8000-00805f9b34fb". A leading "0000" is also stripped, so
            // "0000180F" gives the same result.
            if (bluetooth16bitnumber.StartsWith("0x"))
            {
                bluetooth16bitnumber = bluetooth16bitnumber.Substring("0x".Length);
            }

            if (bluetooth16bitnumber.StartsWith("0000"))
            {
                bluetooth16bitnumber = bluetooth16bitnumber.Substring("0000".Length);
            }

            return UUID.FromString("0000" + bluetooth16bitnumber + "-" + baseUUID);
        }

        public static UUID ToUUID(this Guid guid)
        {
            return UUID.FromString(guid.ToString());
        }
    }
}
