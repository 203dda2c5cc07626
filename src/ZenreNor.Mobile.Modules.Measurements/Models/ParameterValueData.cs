/*
 * Gives a read-only view over an exchange object for each parameter value record kind listed in
 * the Model attributes, exposing three text fields, a flag and extra info. Each getter reads its
 * field on every access, and a missing field or a value of another type gives null.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.Models
{
    [Core.Data.Model("METINGEN_PARAMVALUE")]
    [Core.Data.Model("METINGEN_PARAMTEXT")]
    [Core.Data.Model("METINGEN_PARAMSINGLE")]
    [Core.Data.Model("METINGEN_PARAMDOUBLE")]
    [Core.Data.Model("METINGEN_PARAMTRIPLE")]
    [Core.Data.Model("METINGEN_PARAMPRESS")]
    public class ParameterValueData : ObjectModel, IParameterValueData
    {
        public ParameterValueData(ExchangeObject dataSource)
            : base(dataSource)
        {

        }
        public string Data1 => this["DATA1"]?.Value as string;

        public string Data2 => this["DATA2"]?.Value as string;

        public string Data3 => this["DATA3"]?.Value as string;

        /// <summary>
        /// True only for a boxed true; a missing field, null or non-bool value gives false.
        /// </summary>
        public bool Boolean1 => this["BOOLEAN1"]?.Value as bool? == true;
        
        public string ExtraInfo => this["ExtraInfo"]?.Value as string;
    }
}
