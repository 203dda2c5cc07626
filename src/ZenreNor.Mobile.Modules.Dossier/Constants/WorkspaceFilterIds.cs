/*
 * String identifiers for the workspace date, counter definition type and counter filters, each
 * identical to its constant's name.
 */
namespace ZenreNor.Mobile.Modules.Dossier.Constants {
    internal class WorkspaceFilterIds {
        public const string WorkspaceDateFilter = "WorkspaceDateFilter";

        public const string WorkspaceCounterDefinitionTypeFilter = "WorkspaceCounterDefinitionTypeFilter";

        public const string WorkspaceCounterFilter = "WorkspaceCounterFilter";
    }
}
