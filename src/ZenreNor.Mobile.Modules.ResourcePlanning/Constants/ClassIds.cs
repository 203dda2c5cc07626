/*
 * Class id strings for the module's models; the same literals appear in the Model attributes of
 * Program, ProgramBlueprint, ProgramPart, ProgramResourceMap and ScheduleGroup.
 */
namespace ZenreNor.Mobile.Modules.ResourcePlanning.Constants
{
	internal static class ClassIds
	{
		#region Models
		public const string ProgramPart = "RP_PROGRAMPART";

		public const string ProgramBlueprint = "RP_PROGRAMBLUEPRINT";

		public const string Contract = "STAFF_CONTRACT";

		public const string ScheduleGroup = "STAFF_SCHEDULEGROUP";

		public const string PlanObject = "RP_PLANOBJECT";

		public const string ProgramResourceMap = "RP_PROGRAMRESMAP";

		public const string Program = "RP_PROGRAM"; 
		#endregion
	}
}
