/*
 * Wraps a printable document that exposes a JPEG image value and a collection of multimedia files.
 * The constructor turns the image cache off. CreateField makes "PrintCollection" a collection
 * field of MultimediaBestand items, which ImageCollection copies into a new collection on each
 * read.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Multimedia.Models
{
    /// <summary>
    /// Represents a printable document.
    /// </summary>
    [Model("MULTIMED_MMPRINT")]
    public class PrintDocument : ObjectModel, IPrintDocument
    {
        #region Constructor

        ///<inheritdoc/>
        public PrintDocument(ExchangeObject dataSource) : base(dataSource) 
        {
            this.ShouldUseImageCache = false;
        }

        #endregion

        /// <inheritdoc />
        protected override IObjectModelField CreateField(string name, ExchangeField field)
        {
            switch (name)
            {
                case ("PrintCollection"):
                    return new CollectionObjectModelField<MultimediaBestand>(name, field, x => new MultimediaBestand(x), this);
            }

            return base.CreateField(name, field);
        }

        #region IPrintDocument

        /// <inheritdoc />
        [DataMember]
        public HiXImageValue AsJpeg
        {
            // The value is read straight from the DataSource, not through the indexer. A null
            // DataSource, or a value that is not a HiXImageValue, yields null.
            get => this.DataSource?.GetField("AsJpeg", false).Value.Value as HiXImageValue;
        }

        /// <inheritdoc />
        public ObservableCollection<IMultimediaBestand> ImageCollection 
        {
            get
            {
                // Null is returned when the print collection is missing or of another type.
                // Otherwise a fresh collection is returned on every read.
                if (this["PrintCollection"].Value is IEnumerable<IMultimediaBestand> printfiles)
                    return new ObservableCollection<IMultimediaBestand>(printfiles);
                return null;
            }
        }

        #endregion
    }
}
