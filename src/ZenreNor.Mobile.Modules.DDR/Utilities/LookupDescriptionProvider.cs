using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.DDR.Publics.Models.Configuration;

namespace ZenreNor.Mobile.Modules.DDR.Utilities
{
    /// <summary>
    /// Provides a value that can be used as a description for an ObjectModel that is the result of a lookup.
    /// </summary>
    public static class LookupDescriptionProvider
    {
        /// <summary>
        /// Determines the current description for the given objectModel in combination with the lookup configuration.
        /// </summary>
        /// <param name="objectModel">The objectModel for which the description should be determined.</param>
        /// <param name="lookupConfiguration">The lookupConfiguration that is used to determine the description for the objectModel.</param>
        /// <returns>The description for the given ObjectModel.</returns>
        public static string DetermineDescription(ObjectModel objectModel, ILookupFieldsConfiguration lookupConfiguration)
        {
            // Without a configuration the description stays empty.
            string lookupDescription = string.Empty; ;
            if (lookupConfiguration == null)
            {
                return lookupDescription;
            }
            // DisplayFields lists field names separated by ';', in display order.
            var displayFields = lookupConfiguration.DisplayFields.Split(';');
            foreach (var fieldName in displayFields)
            {
                // Each listed field must exist in the model; a null value counts as empty.
                var fieldValueStr = objectModel[fieldName].Value?.ToString();
                // Empty fields are skipped so no separators pile up. Fields "Code;Name" with
                // values "A1" and "Test" give "A1 | Test", and with Code empty just "Test".
                if (!string.IsNullOrEmpty(fieldValueStr))
                {
                    if (!string.IsNullOrEmpty(lookupDescription))
                    {
                        lookupDescription += " | ";
                    }
                    lookupDescription += fieldValueStr;
                }
            }
            return lookupDescription;
        }
    }
}
