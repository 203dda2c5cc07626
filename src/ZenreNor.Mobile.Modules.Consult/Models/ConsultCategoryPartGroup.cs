/*
 * Groups part wrappers under one consult category as a list, and decides once, at construction,
 * whether item actions are offered for the group.
 */
using ZenreNor.Mobile.Modules.Consult.Models.PartWrappers;
using ZenreNor.Mobile.Modules.Consult.Publics.Models;
using System.Collections.Generic;
using System.Linq;

namespace ZenreNor.Mobile.Modules.Consult.Models
{
    public class ConsultCategoryPartGroup : List<BaseConsultRegistrationPartWrapper>
    {
        public IConsultCategory Category { get; private set; }
        public bool ItemActionsVisible { get; private set; }

        public ConsultCategoryPartGroup(IConsultCategory category, bool isDraftRegistration, IEnumerable<BaseConsultRegistrationPartWrapper> parts) : base(parts)
        {
            Category = category;
            // Actions show only for a draft registration whose group holds no
            // ConsultRegistrationPartObjectWrapper; later changes to the list don't update this
            // flag.
            ItemActionsVisible = isDraftRegistration && !this.OfType<ConsultRegistrationPartObjectWrapper>().Any();
        }
    }
}
