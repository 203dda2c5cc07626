/*
 * Carries the data for creating a homecare non-client activity: memo, start, end and description
 * go to the base class, and three object references name its program blueprint, contract and
 * schedule group.
 */
using System;
using System.Runtime.Serialization;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Agenda.Publics.Classes
{
    [DataContract]
    public class AddHomecareNonClientActivity : HomecareNonClientActivityBase
    {
        public HiXObjectReference ProgramBlueprintId { get; set; }
        public HiXObjectReference ContractId { get; set; }
        public HiXObjectReference ScheduleGroupId { get; set; }

        /// <summary>
        /// All seven values are stored exactly as passed, with no checks, so a null reference or
        /// string stays null.
        /// </summary>
        public AddHomecareNonClientActivity(string memo, DateTime startDateTime, DateTime endDateTime, string description, HiXObjectReference programBlueprintId, HiXObjectReference contractId, HiXObjectReference scheduleGroupId)
            : base(memo, startDateTime, endDateTime, description)
        {
            ProgramBlueprintId = programBlueprintId;
            ContractId = contractId;
            ScheduleGroupId = scheduleGroupId;
        }
    }
}
