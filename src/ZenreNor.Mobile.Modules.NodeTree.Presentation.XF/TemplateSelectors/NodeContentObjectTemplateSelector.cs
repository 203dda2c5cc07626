/*
 * Picks the group template for content object group holders and the plain content object template
 * for every other item.
 */
using ZenreNor.Mobile.Modules.NodeTree.Publics.Models;
using Xamarin.Forms;


namespace ZenreNor.Mobile.Modules.NodeTree.Presentation.XF.TemplateSelectors
{
	public class NodeContentObjectTemplateSelector : DataTemplateSelector
	{
		public DataTemplate NodeContentObjectTemplate { get; set; }
		public DataTemplate NodeContentObjectGroupTemplate { get; set; }

		protected override DataTemplate OnSelectTemplate( object item, BindableObject container )
		{
			// Anything else, including null, gets NodeContentObjectTemplate.
			return item is INodeContentObjectGroupHolder ? NodeContentObjectGroupTemplate : NodeContentObjectTemplate;
		}
	}
}
