/*
 * Chooses a Xamarin.Forms template for a sub node item from its interface and its CanBeSelected
 * flag.
 */
using ZenreNor.Mobile.Modules.NodeTree.Publics.Models;
using Xamarin.Forms;


namespace ZenreNor.Mobile.Modules.NodeTree.Presentation.XF.TemplateSelectors
{
	public class SubNodeTemplateSelector : DataTemplateSelector
	{
		public DataTemplate SubNodeWithSelectionTemplate { get; set; }
		public DataTemplate SubNodeWithoutSelectionTemplate { get; set; }
		public DataTemplate SubNodeGroupWithSelectAllTemplate { get; set; }
		public DataTemplate SubNodeGroupWithoutSelectAllTemplate { get; set; }

		protected override DataTemplate OnSelectTemplate( object item, BindableObject container )
		{
			// The checks run in order, so an item that implements both group interfaces gets the
			// select-all template, and a group that is also an ISubNode gets a group template.
			if( item is ISubNodeGroupWithSelectAll )
			{
				return SubNodeGroupWithSelectAllTemplate;
			}

			if( item is ISubNodeGroupWithoutSelectAll )
			{
				return SubNodeGroupWithoutSelectAllTemplate;
			}

			if( item is ISubNode subNodeItem )
			{
				return subNodeItem.CanBeSelected ? SubNodeWithSelectionTemplate : SubNodeWithoutSelectionTemplate;
			}

			// Items that match none of the interfaces get no template.
			return null;
		}
	}
}
