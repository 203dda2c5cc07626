/*
 * Model for a predefined text record, bound to its class id by the Model attribute. Each property
 * reads a field of the wrapped exchange object every time it is accessed.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.PredefinedText.Constants;
using ZenreNor.Mobile.Modules.PredefinedText.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.PredefinedText.Models
{
    [Model(ClassIds.PredefinedText)]
    public class PredefinedText : ObjectModel, IPredefinedText
    {
        /// <summary>
        /// Unboxing to bool throws if the field value is null or is not a bool.
        /// </summary>
        public bool IsGlobal => (bool)this["IsGlobal"].Value;
        public string Description => (string)this["Description"].Value;
        public string ShortCode => (string)this["ShortCode"].Value;
        public IPredefinedTextDictionary Dictionary => (PredefinedTextDictionary)this["Dictionary"].Value;

        public PredefinedText(ExchangeObject dataSource) : base(dataSource) { }
    }
}
