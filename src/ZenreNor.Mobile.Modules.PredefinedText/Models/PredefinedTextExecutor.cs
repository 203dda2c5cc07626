/*
 * Model for a predefined text executor. It reads the description, short code, linked predefined
 * text and dictionary link from the wrapped exchange object.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.PredefinedText.Interfaces;
using ZenreNor.Mobile.Modules.PredefinedText.Constants;
using ZenreNor.Mobile.Modules.PredefinedText.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.PredefinedText.Models
{
    [Model(ClassIds.PredefinedTextExecutor)]
    public class PredefinedTextExecutor : ObjectModel, IPredefinedTextExecutor
    {
        public PredefinedTextExecutor(ExchangeObject dataSource) : base(dataSource)
        { }

        /// <summary>
        /// Field keys come from nameof, so renaming a property also changes which stored field it
        /// reads.
        /// </summary>
        public string Description => (string)this[nameof(Description)].Value;
        public IObjectModel PredefinedText => (IPredefinedText)this[nameof(PredefinedText)].Value;
        public string ShortCode => (string)this[nameof(ShortCode)].Value;
        public IObjectModel DictionaryLink => (IObjectModel)this[nameof(DictionaryLink)].Value;
    }
}
