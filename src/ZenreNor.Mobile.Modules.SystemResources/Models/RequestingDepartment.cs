/*
 * Presents an exchange object as a requesting department, exposing its search code and description
 * and joining them into one label for lookups.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.SystemResources.Publics;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.SystemResources.Models
{
	public class RequestingDepartment : ObjectModel, IRequestingDepartment, ILookupDisplayValueProvider
	{
		/// <summary>
		/// Exchange class ID of the requesting department data type
		/// </summary>
		public const string HixClassId = "CSZISLIB_AANVAFD";

		public RequestingDepartment(ExchangeObject dataSource) : base(dataSource)
		{
		}
		
		public string SearchCode => this["ZoekCode"].DisplayValue;
		public string Description => this["Omschrijving"].DisplayValue;
		
		public string LookupDisplayValue 
	    { 
	        get 
		    { 
                // Checks the raw values, not the display values; a non-string value counts as
                // empty, and when both are empty the label is empty.
                if (!string.IsNullOrEmpty(this["Omschrijving"].Value as string) || !string.IsNullOrEmpty(this["ZoekCode"].Value as string))
                {
                    // For example, description Cardiology with search code CAR gives Cardiology
                    // (CAR); a blank search code gives the description alone.
                    if (!string.IsNullOrWhiteSpace(SearchCode))
                    {
                        return $"{Description} ({SearchCode})";
                    }

                    return Description;
                }

                return string.Empty; 
            } 
	    }	
	}
}
