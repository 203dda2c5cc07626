/*
 * Model for a predefined text dictionary. It exposes its parameters as a collection converted from
 * the Parameters field.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.PredefinedText.Constants;
using ZenreNor.Mobile.Modules.PredefinedText.Publics.Models;
using ZenreNor.Mobile.Core.Tools;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.PredefinedText.Models
{
    [Model(ClassIds.PredefinedTextDictionary)]
    public class PredefinedTextDictionary : ObjectModel, IPredefinedTextDictionary
    {
        /// <summary>
        /// This property is expression-bodied, so the field is converted again on each read rather
        /// than cached.
        /// </summary>
        public IEnumerable<IPredefinedTextParameter> Parameters => BaseUtil.ObjectModelFieldValueToCollection<IPredefinedTextParameter>(this[PredefinedTextDictionaryFields.Parameters]);

        public PredefinedTextDictionary(ExchangeObject dataSource) : base(dataSource) { }
    }
}
