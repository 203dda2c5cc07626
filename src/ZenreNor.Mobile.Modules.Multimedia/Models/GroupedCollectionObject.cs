/*
 * Wraps an exchange object as one group in a grouped multimedia listing: a reference to a
 * document, the documents in the group, the remaining documents and a count of further documents.
 * The CreateField override makes the two document fields hold collections of MultimediaObject,
 * which is what lets the collection getters read them as multimedia documents. Every other field
 * is handled by the base class.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Models;
using ZenreNor.Mobile.Modules.Multimedia.ServiceCallDefinitions;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ZenreNor.Mobile.Modules.Multimedia.Models
{
	[Model("MULTIMED_GROUPEDCOLL")]
    [DataContract]
    public class GroupedCollectionObject : ObjectModel, IGroupedCollection
    {
        public GroupedCollectionObject(ExchangeObject dataSource) : base(dataSource)
        {

        }

		protected override IObjectModelField CreateField(string name, ExchangeField field)
		{
            // Only these two names get collection fields, and each exchange object in them is
            // wrapped as a MultimediaObject.
            if (name == "MultimediaGroupedDocuments" || name == "RemainingDocuments")
            {
				return new CollectionObjectModelField<MultimediaObject>(name, field, (ExchangeObject eo) => new MultimediaObject(eo), this);
			}

			return base.CreateField(name, field);
		}

		private HiXObjectReference _multimediaDocument;
		[DataMember]
		public HiXObjectReference MultimediaDocument 
        {
			get
			{
                // The value the setter stored, else the server's reference, or null when the field
                // is empty.
                if (this["MultimediaDocument"].Value != null)
                {
					// Even after a value has been set, it is returned only while the server field
					// is non-null.
					return _multimediaDocument ?? (this["MultimediaDocument"].Value as IObjectModel)?.ObjectId;
				}
				return null;
			}

			set
			{
				_multimediaDocument = value;
			}
		}

		[DataMember]
		public ObservableCollection<IMultimediaDocument> MultimediaGroupedDocuments
		{
			get
			{
                if (this["MultimediaGroupedDocuments"].Value != null)
                {
					var items = this["MultimediaGroupedDocuments"].Value as IEnumerable<IMultimediaDocument>;
					if(items != null)
					{
						// A new collection is built on each read, so changes to it never reach the
						// model, and two reads give different instances.
						return new ObservableCollection<IMultimediaDocument>(items);
					}
				}
				return null;
			}
		}
			   
		[DataMember]
		public ObservableCollection<IMultimediaDocument> RemainingDocuments
		{
			get
			{
                if (this["RemainingDocuments"].Value != null)
                {
                    var items = this["RemainingDocuments"].Value as IEnumerable<IMultimediaDocument>;
					if(items != null)
					{
						return new ObservableCollection<IMultimediaDocument>(items);
					}
				}
				return null;
			}
		}

		[DataMember]
		public bool HasMoreDocuments => MoreDocumentsAmount > 0;

		[DataMember]
		public int MoreDocumentsAmount
		{
			get
			{
                return this["MoreDocumentsAmount"].Value != null ? (int)this["MoreDocumentsAmount"].Value : 0;
			}
		}
    }
}
