/*
 * Navigation node that Flatten creates for PDTEXT_PREDEFTEX content objects, exposing that object
 * as a predefined text.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.PredefinedText.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Consult.Models.Navigation.Nodes
{
    public class PredefinedTextNode : NodeObject
    {
        /// <summary>
        /// De PredefinedText van deze knoop.
        /// </summary>
        public IPredefinedText PredefinedText => ContentObject as IPredefinedText;

        public PredefinedTextNode(ExchangeObject dataSource) : base(dataSource) { }
    }
}
