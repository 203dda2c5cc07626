/*
 * Wraps a CONSULT_ACCESS exchange object as a model. Its reference falls back to the default
 * ACCES00001 level, and its title is built once from a resource text, with the object's
 * description added for levels other than the default.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Consult.Models
{
    [Model("CONSULT_ACCESS")]
    public class ConsultAccessLevel : ObjectModel
    {
        private string _title;
        
        public override HiXObjectReference ObjectId
        {
            get
            {
                // When the base reference is void, the default ACCES00001 reference is returned,
                // so Title can still read ObjectIds[0].
                return !base.ObjectId.IsVoid ? base.ObjectId : new HiXObjectReference("CONSULT_ACCESS", "ACCES00001");
            }
        }

        /// <summary>
        /// Computed on first read and cached in _title. The default level shows the plain command
        /// text, and any other level appends its Description: for example, text "X" and description
        /// "Y" give "X (Y)".
        /// </summary>
        public string Title =>
            _title ?? (_title = ObjectId.ObjectIds[0] == "ACCES00001" 
                ? ResourceService.GetResource("Application", "Consult_AddConsultRegistrationCommand")
                : string.Format("{0} ({1})", ResourceService.GetResource("Application", "Consult_AddConsultRegistrationCommand"), this["Description"].DisplayValue));

        public ConsultAccessLevel() : base(null)
        {
        }

        public ConsultAccessLevel(ExchangeObject dataSource) : base(dataSource)
        {
        }
    }
}
