using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Consult.Models
{
    /// <summary>
    /// Represents the type of care instance of the current user.
    /// </summary>
    [Model("CONSULT_CAREINSTANCE")]
    public class CareInstanceType : ObjectModel
    {
        /// <inheritdoc cref="CustomObjectModel{TDataSource}.ObjectId"/>
        public override HiXObjectReference ObjectId
        {
            get
            {
                // A void id from the server falls back to class CONSULT_CAREINSTANCE with code
                // "S", so the default care instance type is "S".
                if (!base.ObjectId.IsVoid)
                {
                    return base.ObjectId;
                }

                return new HiXObjectReference("CONSULT_CAREINSTANCE", "S");
            }
        }

        /// <summary>
        /// The actual code of the care instance type. For example "S", "C", etc...
        /// </summary>
        public string CareInstanceTypeCode => ((CustomObjectModel<ExchangeObject>)this).ObjectId.ObjectIds[0];

        /// <inheritdoc />
        public CareInstanceType() : base(null)
        {
        }

        /// <inheritdoc />
        public CareInstanceType(ExchangeObject dataSource) : base(dataSource)
        {
        }
    }
}
