/*
 * Model for one predefined text dictionary parameter. It exposes the LinkedTypeId field as a
 * string, and a null value passes through the cast as null.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.PredefinedText.Constants;
using ZenreNor.Mobile.Modules.PredefinedText.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.PredefinedText.Models
{
    [Model(ClassIds.PredefinedTextParameter)]
    public class PredefinedTextParameter : ObjectModel, IPredefinedTextParameter
    {
        public string LinkedTypeId => (string)this[PredefinedTextParameterFields.LinkedTypeId].Value;

        public PredefinedTextParameter(ExchangeObject dataSource) : base(dataSource) { }
    }
}
