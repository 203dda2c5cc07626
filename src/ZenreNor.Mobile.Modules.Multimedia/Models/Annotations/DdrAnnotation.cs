/*
 * Wraps an exchange object and exposes its "Annotaties" field as a collection of multimedia
 * annotations. CreateField intercepts that field name so the field is built as a collection whose
 * items are each wrapped in a MultimediaAnnotation. Annotations then reads that field's value and
 * copies it into a new ObservableCollection.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Multimedia.Models;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Models.Annotations;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Multimedia.Models.Annotations
{
    /// <summary>
    /// Represents a ddr annotation from HiX.
    /// </summary>
    [DataContract]
    [Model("MULTIMED_DDRANNOTA")]
    public class DdrAnnotation : ObjectModel, IDdrAnnotation
    {
        /// <inheritdoc />
        public DdrAnnotation(ExchangeObject dataSource) : base(dataSource) { }

        #region IDdrAnnotation

        /// <inheritdoc />
        public ObservableCollection<IMultimediaAnnotation> Annotations
        {
            get
            {
                // A new collection is built on every read, so adding or removing items on it
                // leaves the field untouched. Null is returned, not an empty list, when the value
                // is missing or not an enumerable of annotations.
                if (this["Annotaties"].Value is IEnumerable<IMultimediaAnnotation> annotations)
                    return new ObservableCollection<IMultimediaAnnotation>(annotations);
                return null;
            }
        }

        #endregion

        /// <inheritdoc />
        protected override IObjectModelField CreateField(string name, ExchangeField field)
        {
            switch (name)
            {
                case "Annotaties":
                    return new CollectionObjectModelField<MultimediaAnnotation>(name, field, x => new MultimediaAnnotation(x), this);
            }

            return base.CreateField(name, field);
        }
    }
}
