/*
 * Wraps an exchange object as a document type whose description, from the Omschrijving field, is
 * cached on first read and, unlike the sibling models, is marked for data-contract serialization.
 */
using System.Runtime.Serialization;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Models;
using ZenreNor.Mobile.Modules.Multimedia.ServiceCallDefinitions;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Multimedia.Models
{
    [Model("MULTIMED_DOCUTYPE")]
    [DataContract]
	public class DocumentTypeObject : ObjectModel, IDocumentType
	{
		private string _description;

		public DocumentTypeObject(ExchangeObject dataSource) : base(dataSource)
		{
		}

        [DataMember]
		public string Description => _description ?? (_description = this["Omschrijving"].DisplayValue);
    }
}
