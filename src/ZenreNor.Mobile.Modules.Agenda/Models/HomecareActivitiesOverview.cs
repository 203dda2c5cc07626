/*
 * Exposes one day's homecare overview from an exchange object: the date, the executing physician,
 * the client activities and the non-client programs. Each list property builds a new list from its
 * field on every read.
 */
using System.Collections.Generic;
using System.Linq;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Tools;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Models;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using System;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Agenda.Models
{
    public class HomecareActivitiesOverview : ObjectModel, IHomecareActivitiesOverview
    {
        public HomecareActivitiesOverview(ExchangeObject dataSource) : base(dataSource)
        {
        }

        public DateTime Date => (DateTime) this["Date"].Value;
        public IPhysician Executer => (IPhysician) this["Executer"].Value;
        /// <summary>
        /// Counts as empty when StartTime holds the default DateTime value.
        /// </summary>
        public bool IsEmpty => (DateTime) this["StartTime"].Value == default(DateTime);

        public List<IHomecareAppointment> Activities => this["Activities"].ObjectModelFieldValueToCollection<IHomecareAppointment>().ToList();

        public List<IProgram> NonClientActivities => this["NonClientActivities"].ObjectModelFieldValueToCollection<IProgram>().ToList();

        protected override IObjectModelField CreateField(string name, ExchangeField field)
        {
            // Activity items are wrapped with the same data template name that HomecareAppointment
            // declares, and the field name is matched case-insensitively. All other fields use the
            // base handling.
            if ("Activities".Equals(name, StringComparison.OrdinalIgnoreCase))
            {
                return new CollectionObjectModelField<ObjectModel>(name, field,
                    o => ObjectModel.For(o, "HomecareActivitiesOverviewDetailsTemplate"), this);
            }

            return base.CreateField(name, field);
        }
    }
}
