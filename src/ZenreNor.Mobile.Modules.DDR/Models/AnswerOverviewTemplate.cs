/*
 * Reads display settings for an answer overview from its exchange object: whether all items start
 * expanded, and which report shows patient status.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.DDR.Publics.Models;
using ZenreNor.Mobile.Modules.ReportGenerator.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.DDR.Models
{
    [Core.Data.Model("VRLIJST_BEASJAB")]
    public class AnswerOverviewTemplate : ObjectModel, IAnswerOverviewTemplate
    {
        /// <summary>
        /// Unboxes directly, so the field must hold a bool; a null value makes the cast throw.
        /// </summary>
        public bool ExpandAllItems => (bool) this["ExpandeerItems"].Value;
        public IReport PatientStatusReport => (IReport) this["PatientStatusReport"].Value;

        public AnswerOverviewTemplate(ExchangeObject dataSource) : base(dataSource) {}
    }
}
