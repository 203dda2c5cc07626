/*
 * String constants for consult access: a default level value and a description field name.
 */
namespace ZenreNor.Mobile.Modules.Consult.Constants.Fields
{
    public static class ConsultAccessFields
    {
        public const string DefaultAccessLevel = "ACCES00001";
        public const string Description = "Description";
    }
}
