/*
 * Wraps a VPK_DOELREG exchange object and exposes its problem registration, state code, start date
 * and target date, each read from its field on every access.
 */
namespace ZenreNor.Mobile.Modules.Nursing.Models
{   
    using System;
    using Core.Data;
    using Publics.Models;

    [Model("VPK_DOELREG")]
    public class GoalRegistration : ObjectModel, IGoalRegistration
    {
        public ProblemRegistration Registration => (ProblemRegistration)this["Registratie"].Value;

        public string StateCode => (string)this["StateCode"].Value;

        public DateTime StartDate => (DateTime)this["StartDate"].Value;

        public DateTime TargetDate => (DateTime)this["TargetDate"].Value;

        /// <summary>
        /// Only the exact code "C" counts as completed; null or any other code counts as not
        /// completed.
        /// </summary>
        public bool IsCompleted => StateCode == "C";

        public GoalRegistration(PlatformServices.Shared.Protocol.ExchangeObject dataSource) : base(dataSource)
        {
        }
    }
}
