/*
 * Data-contract model that wraps a diagnosis exchange object and exposes it as IDiagnosisObject,
 * adding nothing beyond the ObjectModel base.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Dossier.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Runtime.Serialization;

namespace ZenreNor.Mobile.Modules.Dossier.Models {
    [DataContract]
    public class DiagnosisObject : ObjectModel, IDiagnosisObject {

        public DiagnosisObject(ExchangeObject dataSource) : base(dataSource) {
        }
    }
}
