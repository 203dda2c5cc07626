/*
 * Key of the display-fields setting on a logic lookup configuration.
 */
namespace ZenreNor.Mobile.Modules.DDR.Publics.Constants.Fields
{
    public class LogicLookupConfigurationFields
    {
        public const string DisplayFields = "DisplayFields";
    }
}
