/*
 * Wraps a HiX object reference as an object-reference post value, and passes null through so
 * callers need no null check.
 */
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Workflow.Classes
{
    /// <summary>
    /// The common functions for the workflows
    /// </summary>
    public static class CommonFunctions
    {
        public static PostValue CreatePostValue(HiXObjectReference objectReference)
        {
            return objectReference != null ? new PostValue(PostValueFieldType.ObjRef, objectReference) : null;
        }
    }
}
