/*
 * Declares one method that receives a class id as a string.
 */
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Core.Data
{
    internal interface ISupportSetClassId
    {
        void SetClassId(string classId);
    }
}
