/*
 * Extends the homecare executor template selection so that program parts show the non-client
 * activities template, while every other item keeps the base class's choice.
 */
using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Models;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.Agenda.Presentation.XF.DataTemplateSelectors
{
	public class HomecareActivitiesOverviewDetailsTemplateSelector : HomecareExecutorAppointmentsDataTemplateSelector
	{
		public DataTemplate HomecareNonClientActivitiesTemplate { get; set; }

		protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
		{
			if (item is IProgramPart)
			{
				return HomecareNonClientActivitiesTemplate;
			}

			// Program parts are caught above, so the base selector never sees them.
			return base.OnSelectTemplate(item, container);
		}
	}
}
