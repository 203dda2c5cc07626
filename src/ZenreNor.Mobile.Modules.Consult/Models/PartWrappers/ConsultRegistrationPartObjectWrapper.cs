/*
 * Wraps a registration part of object kind: both constructor arguments go unchanged to the shared
 * base wrapper, and no update call is offered.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Consult.Publics.Models;
using ZenreNor.Mobile.Modules.Consult.Utilities;

namespace ZenreNor.Mobile.Modules.Consult.Models.PartWrappers
{
    /// <summary>
    /// IsEditable is a plain auto-property here, so it reads false until something sets it.
    /// </summary>
    public class ConsultRegistrationPartObjectWrapper : BaseConsultRegistrationPartWrapper
    {
        /// <inheritdoc />
        public override bool IsEditable { get; set; }

        public ConsultRegistrationPartObjectWrapper(IConsultRegistrationPart consultRegistrationPart, NodeKeywords nodeKeywords) : base(consultRegistrationPart, nodeKeywords)
        {

        }

        /// <inheritdoc />
        public override IServiceCaller<IConsultRegistrationPart> GetUpdateServiceCaller()
        {
            //Object registration parts cannot be updated.
            return null;
        }
    }
}
