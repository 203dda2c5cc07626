/*
 * Reports whether an object reference has any negative numeric id; ids that do not parse as int
 * are skipped.
 */
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Workflow.Extensions
{
	public static class HiXObjectReferenceExtensions
	{
		public static bool IsVirtual(this HiXObjectReference objectId)
		{
			foreach (var objectIdNumber in objectId.ObjectIds)
			{
				// Example: ids {"12","-3"} give true on "-3"; {"abc"} or an empty list gives
				// false.
				if (int.TryParse(objectIdNumber, out int number) && number < 0)
				{
					return true;
				}
			}

			return false;
		}
	}
}
