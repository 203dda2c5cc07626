/*
 * Models a PACS ECG measurement (PACS_ECGMEASUREMENT) with a code, a numeric value and a unit read
 * from the underlying data. Value and Unit read their fields directly, falling back to 0 and an
 * empty string. Code can be overridden locally.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Multimedia.Models
{
    [Core.Data.ModelAttribute("PACS_ECGMEASUREMENT")]
    public class PacsEcgMeasurement : ObjectModel, IPacsEcgMeasurement
    {
        private string _code = string.Empty;

        public PacsEcgMeasurement(ExchangeObject dataSource) : base(dataSource)
        {
        }

        public string Code
        {
            get
            {
                // A non-empty local code wins over the "Code" field. Setting null or an empty
                // string makes reads fall back to the field, and the setter still raises a change
                // notification.
                if (!string.IsNullOrEmpty(_code))
                {
                    return _code;
                }

                if (this["Code"].Value != null)
                {
                    return (string)this["Code"].Value;
                }
                else
                {
                    return string.Empty;
                }
            }
            set
            {
                _code = value;
                RaisePropertyChanged(nameof(Code));
            }
        }

        public double Value
        {
            get
            {
                if (this["Value"].Value != null)
                {
                    // The value is unboxed as double, so the field must hold a boxed double; a
                    // boxed int or float would throw InvalidCastException.
                    return (double)this["Value"].Value;
                }
                else
                {
                    return 0;
                }
            }            
        }

        public string Unit
        {
            get
            {
                if (this["Unit"].Value != null)
                {
                    return (string)this["Unit"].Value;
                }
                else
                {
                    return string.Empty;
                }
            }            
        }
    }
}
