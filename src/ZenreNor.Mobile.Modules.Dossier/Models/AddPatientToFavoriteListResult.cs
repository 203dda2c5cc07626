/*
 * Wraps a status-bearing add-to-list response into a result that exposes its message and status.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.PatientRecord.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Dossier.Models {
    public class AddPatientToFavoriteListResult {
        public AddPatientToFavoriteListResult(ExchangeObjectWithStatus<AddPatientToPersonalListStatus> dataSource) {
            // A null source leaves ErrorMessage null and Status at the enum's default value.
            if (dataSource != null) {
                ErrorMessage = dataSource.Message;
                Status = dataSource.Status;
            }
        }

        public string ErrorMessage { get; }

        public AddPatientToPersonalListStatus Status { get; }
    }
}
