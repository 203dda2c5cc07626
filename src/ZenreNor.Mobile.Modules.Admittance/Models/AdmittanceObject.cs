using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Images;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Modules.Admittance.Publics.Models;
using ZenreNor.Mobile.Modules.OR.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Admittance.Models
{
    /// <summary>
    /// Model representing an admittance.
    /// </summary>
    [Model("OPNAME_OPNAME")]
    public class AdmittanceObject : AdmittanceWithPatient, IAdmittance
    {


        /// <summary>Initializes a new instance of the <see cref="AdmittanceObject" /> class.</summary>
        public AdmittanceObject(ExchangeObject dataSource)
          : base(dataSource)
        {
            
        }
        
        /// <inheritdoc />
        public int StatusId => ((int?) this["StatusID"]?.Value).GetValueOrDefault();


        /// <inheritdoc />
        public System.DateTime AdmittanceDateTime => ((System.DateTime?) this["opnameDatumTijd"]?.Value).GetValueOrDefault();

        /// <inheritdoc />
        public System.DateTime? DischargeDateTime => (System.DateTime?) this["OntslagDatumTijd"]?.Value;

        /// <inheritdoc />
        public string TreatmentInformation => this["BehandelInformatie"]?.Value as string;

        /// <inheritdoc />
        public string Specialist => this["Specialist"]?.Value as string;

        /// <inheritdoc />
        public string Specialism => this["Specialisme"]?.Value as string;

        /// <inheritdoc />
        public IImageObjectModelField StatusImage => this["StatusImage"] as IImageObjectModelField;

        /// <inheritdoc />
        public ISurgicalProcedure SurgicalProcedureFromCurrentAdmittance => this["Operatie"].Value as ISurgicalProcedure;
    }
}
