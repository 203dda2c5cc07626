/*
 * Wraps an exchange object as an INursingView and adds nothing beyond the ObjectModel base.
 */
namespace ZenreNor.Mobile.Modules.Nursing.Models
{   
    using PlatformServices.Shared.Protocol;
    using Publics.Models;

    public class NursingView : Core.Data.ObjectModel, INursingView
    {
        public NursingView(ExchangeObject dataSource) : base(dataSource)
        {
        }
    }
}
