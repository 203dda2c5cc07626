using ZenreNor.Mobile.Modules.Admittance.Enums;
using ZenreNor.Mobile.Modules.Admittance.Models;
using ZenreNor.Mobile.Modules.Admittance.Publics.Classes;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;

namespace ZenreNor.Mobile.Modules.Admittance.Factories
{
    /// <summary>
    /// Factory voor <see cref="IBedOccupationObject"/>
    /// </summary>
    public class BedOccupationFactory
    {
        /// <summary>
        /// Property voor het eventuele ophalen van de bedstate van een bed.
        /// </summary>
        private Func<MyBedState?> BedStateCallback { get; }

        /// <summary>
        /// Constructor
        /// </summary>
        public BedOccupationFactory(Func<MyBedState?> bedStateCallback = null)
        {
            BedStateCallback = bedStateCallback;
        }

        /// <summary>
        /// Zet het <paramref name="exchangeObject" /> om in een object van het type <see cref="IBedOccupationObject"/>
        /// </summary>
        /// <param name="exchangeObject">Object welke moet worden omgezet</param>
        /// <returns></returns>
        public virtual IBedOccupationObject CreateBedOccupationObject(ExchangeObject exchangeObject)
        {
            // Blockade rows cover both blockades and reservations; the patient link tells them
            // apart.
            var isBlockade = exchangeObject.GetValue<bool>(nameof(BedOccupation.IsBlokkade));
            // The bed state is read once per object; with no callback it stays null.
            MyBedState? myBedState = BedStateCallback?.Invoke();

            if (isBlockade)
            {
                // A patient reference with no object ids means the blockade has no patient, so it
                // is a plain blockade. Any id makes it a reservation.
                var patientExchangeObject = exchangeObject.GetValue<ExchangeObject>(true, "OpnamePeriode.Opname.Patient");

                return patientExchangeObject.ObjectId.ObjectIds.Length == 0
                    ? (IBedOccupationObject) new BedBlockade(exchangeObject, myBedState)
                    : new BedReservation(exchangeObject, myBedState);
            }

            return new BedOccupation(exchangeObject, myBedState);
        }
    }
}
