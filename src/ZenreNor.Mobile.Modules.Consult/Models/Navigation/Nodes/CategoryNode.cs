/*
 * Navigation node that exposes its content object as a consult category; Flatten creates it when
 * that object's class id is CONSULT_CATEGORY.
 */
using ZenreNor.Mobile.Modules.Consult.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Consult.Models.Navigation.Nodes
{
	public class CategoryNode : NodeObject
	{
        /// <summary>
        /// Categorie van deze knoop.
        /// </summary>
        public IConsultCategory Category => ContentObject as IConsultCategory;

		public CategoryNode(ExchangeObject dataSource) : base(dataSource)
		{
		}
	}
}
