/*
 * Named filter values for specialism, specialist and date.
 */
namespace ZenreNor.Mobile.Modules.ResourcePlanning.Constants
{
	internal static class FilterValues
	{
		public const string Specialism = "Specialism";

		public const string Specialist = "Specialist";

		public const string Date = "Date";
	}
}
