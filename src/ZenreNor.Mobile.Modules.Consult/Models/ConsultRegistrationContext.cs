/*
 * Models a registration context entry of either the final or the draft class. Its one exposed
 * value is the linked object, read lazily from the ContextObject field and replaceable by callers.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Consult.Models
{
    [Model("CONSULT_REGCONTEXT")]
    [Model("CONSULT_REGCNTXT_DFT")]
    public class ConsultRegistrationContext : ObjectModel
    {
        private IObjectModel _contextObject;
        public IObjectModel ContextObject
        {
            get
            {
                if (_contextObject == null)
                {
                    // Cast and cached on first read. A null field is read again on every access,
                    // and a value that isn't an IObjectModel throws.
                    _contextObject = (IObjectModel)this["ContextObject"].Value;
                }
                return _contextObject;
            }
            // A value set here takes precedence over the field until it is set back to null.
            set
            {
                _contextObject = value;
            }
        }

        public ConsultRegistrationContext(ExchangeObject obj) : base(obj)
        {
        }
    }
}
