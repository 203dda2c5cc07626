/*
 * Detail of an answer set as loaded for an overview template: its records, the answer set itself
 * and a flag saying whether it may be edited.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Tools;
using ZenreNor.Mobile.Modules.DDR.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;

namespace ZenreNor.Mobile.Modules.DDR.Models
{
    [Core.Data.Model("VRLIJST_ANSWERSETOBJ")]
    public class AnswerSetObject : ObjectModel, IAnswerSetObject
    {
        public AnswerSetObject(ExchangeObject dataSource) : base(dataSource) { }
        public IEnumerable<IAnswerSetRecordObject> AnswerSetRecords => BaseUtil.ObjectModelFieldValueToCollection<IAnswerSetRecordObject>(this["AnswerSetRecords"]);
        public IAnswerSet AnswerSet => (IAnswerSet) (this["AnswerSet"].Value);

        /// <summary>
        /// False unless the field holds true, so null or non-bool values count as not editable.
        /// </summary>
        public bool CanEditAnswerSet => this["CanEditAnswerSet"].Value as bool? == true;
    }
}
