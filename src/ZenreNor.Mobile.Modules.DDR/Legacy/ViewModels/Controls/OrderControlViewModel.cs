/*
 * Supplies the order group from the control's IOrderConfiguration, so the inherited order control
 * loads the orders view for that group.
 */
using ZenreNor.Mobile.Modules.DDR.Publics.Models.Configuration;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.ViewModels.Controls
{
    public class OrderControlViewModel : OrderBaseControlViewModel
    {
        protected override ISimpleDefinitionGroup GetOrderGroup()
        {
            return GetConfigurationObject<IOrderConfiguration>().OrderGroup;
        }
    }
}
