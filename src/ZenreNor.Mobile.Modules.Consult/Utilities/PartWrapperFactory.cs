/*
 * Picks a wrapper for a consult registration part: an object wrapper when the part has a class id,
 * otherwise a text wrapper. Both wrappers receive the same node keywords.
 */
using ZenreNor.Mobile.Modules.Consult.Models;
using ZenreNor.Mobile.Modules.Consult.Models.PartWrappers;

namespace ZenreNor.Mobile.Modules.Consult.Utilities
{
    public class PartWrapperFactory
    {
        public static BaseConsultRegistrationPartWrapper Create(ConsultRegistrationPart part, NodeKeywords nodeKeywords)
        {
            // Both a null and an empty class id fall through to the text wrapper.
            if (!string.IsNullOrEmpty(part.ClassId))
                return new ConsultRegistrationPartObjectWrapper(part, nodeKeywords);
            
            return new ConsultRegistrationPartTextWrapper(part, nodeKeywords);
        }
    }
}
