/*
 * The field name ProgramPart reads and writes its start date and time through.
 */
namespace ZenreNor.Mobile.Modules.ResourcePlanning.Constants.Fields
{
	public static class ProgramPartFields
	{
		public const string StartDateTime = "StartDateTime";
	}
}
