using ZenreNor.Mobile.Modules.Document.Publics.Models;
using System.Collections.Generic;
using System.Linq;

namespace ZenreNor.Mobile.Modules.Document.Models
{
    /// <summary>
    /// Een Model voor het visualiseren van een groep van geadresseerden.
    /// </summary>
    public class AddresseeGroup : List<IDocumentAddresseeObject>
    {
        /// <summary>
        /// De naam van de groep.
        /// </summary>
        public string Name {get; private set; }

        /// <summary>
        /// De code van de groep.
        /// </summary>
        public string Code { get;  private set; }

        /// <summary>
        /// Initialiseert een nieuwe instantie van <see cref="AddresseeGroup" />.
        /// </summary>
        public AddresseeGroup(string name, string code)
        {
            this.Name = name;
            this.Code = code;
        }

        /// <summary>
        /// Haalt de string op welke alle geadresseerden in deze groep bevat. 
        /// </summary>
        /// <returns>Alle geadresseerden in deze groep.</returns>
		public string GetAddresseesString()
		{
			string addressees = "";
			// Every item must be a DocumentAddresseeObject, or the cast in the loop throws. An
			// empty group returns an empty string.
			foreach (DocumentAddresseeObject addressee in this)
			{
				// A separator goes before every addressee except the first. For example, three
				// addressees give "A, B, C".
				if (addressee != (DocumentAddresseeObject)this.First())
				{
					addressees += ", ";
				}

				// Uses the displayed value of the "Schrijfnaam" field, not its raw value.
				addressees +=addressee["Schrijfnaam"].DisplayValue;
			}
			return addressees;
		}
	}
}
