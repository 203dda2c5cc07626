/*
 * Wraps a VPK_PROBREG exchange object and exposes only whether the registration is stopped.
 */
namespace ZenreNor.Mobile.Modules.Nursing.Models
{
    using Core.Data;
    using Publics.Models;

    [Model("VPK_PROBREG")]
    public class ProblemRegistration : ObjectModel, IProblemRegistration
    {
        /// <summary>
        /// A null value counts as not stopped.
        /// </summary>
        public bool IsStopped => (bool?)this["IsStopped"].Value == true;

        public ProblemRegistration(PlatformServices.Shared.Protocol.ExchangeObject dataSource) : base(dataSource)
        {   
        }
    }
}
