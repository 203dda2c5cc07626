/*
 * Holds the ward location and planned-admittance flag shared by bed occupation reads, and turns
 * the service's BedOccupationResultModel into a BedOccupationResult. ProcessBedOccupationResult
 * maps every exchange object in the model's two lists into a bed occupation object through a
 * factory. Entries from MyBedOccupation get a state callback returning MyBedState.IsGroupedMyBed,
 * and entries from Occupation get one returning null. Subclasses override
 * CreateBedOccupationFactory to change the factory type. Reads use LocalFirst data access.
 */
using System;
using System.Linq;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Admittance.Enums;
using ZenreNor.Mobile.Modules.Admittance.Factories;
using ZenreNor.Mobile.Modules.Admittance.Publics.Classes;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.PlatformServices.Admittance.Contracts;
using ZenreNor.PlatformServices.Admittance.Contracts.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Admittance.ServiceCallDefinitions
{
    internal abstract class GetBedOccupationBaseServiceCallDefinition : HasServiceCallDefinition<IAdmittanceServiceAsync, BedOccupationResult>
    {
        protected readonly HiXObjectReference _wardLocationId;
        protected readonly bool _showPlannedAdmittances;

        protected override string ResultClassId => "OPNAME_BEDBEZETTING";
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.LocalFirst;
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Frontend;

        public GetBedOccupationBaseServiceCallDefinition(ILocation wardLocation, bool showPlannedAdmittances)
        {
            // A null ward location gives a null reference, which subclasses pass on to the
            // service.
            _wardLocationId = wardLocation?.ObjectId;
            _showPlannedAdmittances = showPlannedAdmittances;
        }

        /// <summary>
        /// private protected: only derived classes in this assembly can reach the parameterless
        /// constructor, which leaves both fields at their defaults.
        /// </summary>
        private protected GetBedOccupationBaseServiceCallDefinition()
        {
        }

        protected BedOccupationResult ProcessBedOccupationResult(BedOccupationResultModel resultModel)
        {
            var result = new BedOccupationResult();
            // A null model returns a fresh result with nothing added instead of throwing.
            if (resultModel != null)
            {
                // Select is lazy, so the factory work actually runs when AddRange enumerates it.
                var myBedOccupation = resultModel.MyBedOccupation.Select(exchangeObj => CreateBedOccupationObject(exchangeObj, () => MyBedState.IsGroupedMyBed));
                result.MyBedOccupation.AddRange(myBedOccupation);

                var occupation = resultModel.Occupation.Select(exchangeObj => CreateBedOccupationObject(exchangeObj, () => null));
                result.Occupation.AddRange(occupation);
            }

            return result;
        }

        protected virtual BedOccupationFactory CreateBedOccupationFactory(Func<MyBedState?> bedStateCallback)
        {
            return new BedOccupationFactory(bedStateCallback);
        }

        /// <summary>
        /// A new factory is made for every exchange object, carrying the callback of the list the
        /// object came from.
        /// </summary>
        private IBedOccupationObject CreateBedOccupationObject(ExchangeObject exchangeObject, Func<MyBedState?> bedStateCallback)
        {
            return CreateBedOccupationFactory(bedStateCallback).CreateBedOccupationObject(exchangeObject);
        }
    }
}
