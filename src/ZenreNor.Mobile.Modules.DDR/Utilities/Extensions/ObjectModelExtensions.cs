/*
 * Treats an object model as usable only when it exists and its DataSource is set.
 */
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.DDR.Utilities.Extensions
{
    public static class ObjectModelExtensions
    {
        public static bool IsValid(this IObjectModel objectModel)
        {
            return objectModel != null && objectModel.DataSource != null;
        }
    }
}
