/*
 * Describes one layout of a view. An inline layout carries its content in LayoutData, and a
 * reference layout points to it through LayoutUri. Construction goes only through the two
 * factories, and each leaves the other member null.
 */
using System;
using ZenreNor.PlatformServices.Shared.Common;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Shared.Protocol {
    [Serializable]
    [DataContract( Namespace = "http://schemas.platform.example/platformservices/datacontract" )]
    public sealed class ViewLayout : NamedAttributedObject<ExchangeAttribute>, INamedItem {
        ViewLayout() { }

        /// <summary>
        /// Sets LayoutData and leaves LayoutUri null.
        /// </summary>
        public static ViewLayout CreateInlineLayout( string layoutType, string layoutData ) =>
            new ViewLayout {
                LayoutType = layoutType,
                LayoutData = layoutData,
            };

        /// <summary>
        /// Sets LayoutUri and leaves LayoutData null.
        /// </summary>
        public static ViewLayout CreateReferenceLayout( string layoutType, string layoutUri ) =>
            new ViewLayout() {
                LayoutType = layoutType,
                LayoutUri = layoutUri,
            };

        [DataMember]
        public string LayoutUri { get; private set; }

        [DataMember]
        public string LayoutData { get; private set; }

        [DataMember]
        public string LayoutType { get; private set; }

        #region INamedItem

        /// <summary>
        /// Layouts are named by LayoutType, so a named collection of layouts is keyed by type
        /// rather than by content.
        /// </summary>
        string INamedItem.Name => LayoutType;

        #endregion
    }
}
