using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Tools;
using ZenreNor.Mobile.Modules.Document.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;

namespace ZenreNor.Mobile.Modules.Document.Models
{
	/// <summary>
	/// Een object van het type <see cref="ObjectModel" />.
	/// </summary>
	/// <seealso cref="ObjectModel" />
	[Model("WI_DOCUMENT")]
	public class DocumentObject : ObjectModel, IDocumentObject
	{
		/// <summary>
		/// De geadresseerden van dit document
		/// </summary>
		public IEnumerable<IDocumentAddresseeObject> Addressees => BaseUtil.ObjectModelFieldValueToCollection<IDocumentAddresseeObject>(this["Geadresseerden"]);

		/// <summary>
		/// Initialiseert een nieuwe instantie van <see cref="DocumentObject" />.
		/// </summary>
		/// <param name="dataSource">Het interne <see cref="ExchangeObject" />.</param>
		public DocumentObject(ExchangeObject dataSource) : base(dataSource)
		{ }
	}
}
