/*
 * Wraps a registration part holding text and builds the call that saves it, converting the part's
 * plain text to XML first.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Consult.Publics.Models;
using ZenreNor.Mobile.Modules.Consult.Repositories;
using ZenreNor.Mobile.Modules.Consult.Utilities;

namespace ZenreNor.Mobile.Modules.Consult.Models.PartWrappers
{
    public class ConsultRegistrationPartTextWrapper : BaseConsultRegistrationPartWrapper
    {
        /// <inheritdoc />
        public override bool IsEditable { get; set; }

        public ConsultRegistrationPartTextWrapper(IConsultRegistrationPart registrationPart, NodeKeywords nodeKeywords) : base(registrationPart, nodeKeywords)
        {
        }
		
        /// <inheritdoc />
        public override IServiceCaller<IConsultRegistrationPart> GetUpdateServiceCaller()
        {
            // The update call takes XML rather than the raw text the part holds.
            var xml = XMLUtil.GetXmlFromPlainText(ConsultRegistrationPart.Text);
            // The part to update is picked out by its ObjectId together with its Index.
            return ConsultRegistrationRepository.Instance.GetUpdateRegistrationPartServiceCaller(ConsultRegistrationPart.ObjectId, xml, ConsultRegistrationPart.Index);
        }
    }
}
