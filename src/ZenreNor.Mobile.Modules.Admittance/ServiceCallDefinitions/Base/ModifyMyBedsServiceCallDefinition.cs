/*
 * Serves as the base for admittance calls that change the user's beds for a single bed occupation,
 * and keeps only that occupation's bed location reference for subclasses to send.
 */
using System;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Admittance.Publics.Classes;
using ZenreNor.Mobile.Modules.Admittance.Publics.Models;
using ZenreNor.PlatformServices.Admittance.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Admittance.ServiceCallDefinitions.Base
{
    internal abstract class ModifyMyBedsServiceCallDefinition : HasServiceCallDefinition<IAdmittanceServiceAsync>
    {
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Frontend;
        /// <summary>
        /// These calls run against the server only, unlike the LocalFirst reads elsewhere in this
        /// module.
        /// </summary>
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.OnlyRemote;
        
        protected HiXObjectReference BedLocationId { get; }

        protected ModifyMyBedsServiceCallDefinition(IBedOccupationWithLocation bedOccupation)
        {
            // A null occupation is rejected here, before BedLocation is read.
            if (bedOccupation == null)
            {
                throw new ArgumentNullException(nameof(bedOccupation));
            }

            BedLocationId = bedOccupation.BedLocation.ObjectId;
        }
    }
}
