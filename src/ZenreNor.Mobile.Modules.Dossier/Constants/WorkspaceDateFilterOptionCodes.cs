/*
 * Single-letter string codes for the custom-date and last-week workspace date filter options.
 */
namespace ZenreNor.Mobile.Modules.Dossier.Constants {
    internal class WorkspaceDateFilterOptionCodes {
        public const string CustomDateCode = "C";

        public const string LastWeekCode = "L";
    }
}
