/*
 * Groups string constants for the view contracts: a notification name and a set of file type
 * identifiers, nested in static classes so callers write paths such as
 * ViewContractConstants.Views.FileTypes.Xsl.
 */
namespace ZenreNor.PlatformServices.Views.Contracts
{
    public static class ViewContractConstants
    {
        public static class Notifications
        {
            public const string InvalidationNotification = "view.invalidation";
        }
        public static class Views
        {
            public static class FileTypes
            {
                /// <summary>
                /// These values are fixed GUID-format strings. Because they are const, every
                /// referencing assembly holds its own copy from compile time, so changing one
                /// requires rebuilding those assemblies.
                /// </summary>
                public const string View = "45D38362-25CB-4A42-9609-3FB8C3B824F9";
                public const string ViewInclude = "AF79FE8E-FC59-40EE-9557-B2C839E209D9";
                public const string Xsl = "510F7D9B-F9FF-4287-A876-50A83BDFDF19";
                public const string Xaml = "727F0656-13B3-424C-9D92-A76B8294BE5C";
                public const string Resource = "D90C7A12-4505-47D5-A3A1-373F7DEEE5C5";
                public const string Razor = "F97365B4-A84B-4AA6-8836-039A4ADB353D";
                public const string StaticContent = "01B13D23-9879-49AD-BF29-4B454CD44FA5";
                public const string StaticMarkupContent = "9E8B17F9-C16C-4C9A-AC21-5A4D85285F3F";
            }
        }
    }
}
