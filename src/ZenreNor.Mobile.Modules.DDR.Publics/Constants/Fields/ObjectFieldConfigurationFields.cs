/*
 * Keys for object field configuration settings. IsEditable maps to the shorter key Editable, and
 * every other constant equals its own name.
 */
namespace ZenreNor.Mobile.Modules.DDR.Publics.Constants.Fields
{
    public class ObjectFieldConfigurationFields
    {
        public const string IsEditable = "Editable";
        public const string DisplayFields = "DisplayFields";
        public const string DescriptionField = "DescriptionField";
        public const string ObjectFieldHasLookUp = "ObjectFieldHasLookUp";
    }
}
