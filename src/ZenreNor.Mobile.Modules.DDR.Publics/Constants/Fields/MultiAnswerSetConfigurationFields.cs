/*
 * Keys for three multi answer set configuration settings: a field path based on multi
 * registrations, showing on tabs, and hiding the expander.
 */
namespace ZenreNor.Mobile.Modules.DDR.Publics.Constants.Fields
{
    public class MultiAnswerSetConfigurationFields
    {
        public const string FieldPathBasedOnMultiRegistrations = "FieldPathBasedOnMultiRegistrations";
        public const string ShowOnTabs = "ShowOnTabs";
        public const string HideExpander = "HideExpander";
    }
}
