/*
 * Model for one record of a loaded answer set, exposing its item type; a non-string value makes
 * the cast throw.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.DDR.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.DDR.Models
{
    [Core.Data.Model("VRLIJST_ANSWERSETROB")]
    public class AnswerSetRecordObject : ObjectModel, IAnswerSetRecordObject
    {
        public AnswerSetRecordObject(ExchangeObject dataSource) : base(dataSource) { }

        public string TypeItem => (string) this["TypeItem"].Value;
    }
}
