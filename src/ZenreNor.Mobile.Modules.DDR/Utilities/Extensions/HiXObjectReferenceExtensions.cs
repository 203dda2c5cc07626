/*
 * Builds a HiXCollectionReference from a sequence of object references. When no class id is given,
 * the class id is taken from the first element.
 */
using System.Collections.Generic;
using System.Linq;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.DDR.Utilities.Extensions
{
    public static class HiXObjectReferenceExtensions
    {
        public static HiXCollectionReference ToHiXCollectionReference(this IEnumerable<HiXObjectReference> list, string classId = "")
        {
            if (string.IsNullOrEmpty(classId))
            {
                // For an empty list, or a null first element, this yields null, so the collection
                // is created with a null class id.
                classId = DetermineClassId(list);
            }
            var hixCollectionReference = new HiXCollectionReference(classId);
            hixCollectionReference.AddRange(list);
            return hixCollectionReference;
        }

        private static string DetermineClassId(IEnumerable<HiXObjectReference> list)
        {
            return list.FirstOrDefault()?.ClassId;
        }
    }
}
