/*
 * Field names ProgramBlueprint uses to read its description and its default start and end times.
 */
namespace ZenreNor.Mobile.Modules.ResourcePlanning.Constants.Fields
{
	internal static class ProgramBlueprintFields
	{
		public const string DefaultStartTime = "DefaultStartTime";

		public const string DefaultEndTime = "DefaultEndTime";

		public const string Description = "Description";
	}
}
