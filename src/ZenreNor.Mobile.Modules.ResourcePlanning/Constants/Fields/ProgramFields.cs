/*
 * Field names Program uses for its indexer lookups; Program.CreateField also matches the Parts
 * name, case-insensitively, to build typed program parts.
 */
namespace ZenreNor.Mobile.Modules.ResourcePlanning.Constants.Fields
{
	internal static class ProgramFields
	{
		public const string Parts = "Parts";

		public const string Description = "Description";

		public const string ProgramBlueprint = "ProgramBlueprint";

		public const string StartDateTime = "StartDateTime";

		public const string EndDateTime = "EndDateTime";

		public const string Memo = "Memo";
	}
}
