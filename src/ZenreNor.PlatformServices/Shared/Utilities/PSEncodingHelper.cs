/*
 * Supplies one shared UTF-8 encoding that writes no byte order mark.
 */
using System.Text;

namespace ZenreNor.PlatformServices.Shared.Utilities;

public static class PSEncodingHelper
{
    private static UTF8Encoding _encoding = new UTF8Encoding(false);

    /// <summary>UTF-8 encoding without BOM.</summary>
    public static UTF8Encoding UTF8 => PSEncodingHelper._encoding;
}
