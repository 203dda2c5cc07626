/*
 * Extends the bed occupation factory so that header rows in the exchange data become
 * BedOccupationHeader objects. Every other row goes through the base rules for blockade,
 * reservation or occupation.
 */
using ZenreNor.Mobile.Modules.Admittance.Classes;
using ZenreNor.Mobile.Modules.Admittance.Enums;
using ZenreNor.Mobile.Modules.Admittance.Publics.Classes;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;

namespace ZenreNor.Mobile.Modules.Admittance.Factories
{
    /// <summary>
    /// Factory voor <see cref="IBedOccupationObject"/>
    /// </summary>
    public class BedOccupationWithHeaderFactory : BedOccupationFactory
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public BedOccupationWithHeaderFactory(Func<MyBedState?> bedStateCallback = null) : base(bedStateCallback)
        { }

        /// <summary>
        /// <see cref="BedOccupationFactory"/>
        /// </summary>
        public override IBedOccupationObject CreateBedOccupationObject(ExchangeObject exchangeObject)
        {
            // Any non-empty Header value wins over the blockade flag, and in that case the bed
            // state callback is not invoked.
            return !string.IsNullOrEmpty(exchangeObject.GetValue<string>("Header"))
                       ? (IBedOccupationObject)new BedOccupationHeader(exchangeObject)
                       : base.CreateBedOccupationObject(exchangeObject);
        }
    }
}
