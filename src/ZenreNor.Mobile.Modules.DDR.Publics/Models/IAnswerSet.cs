/*
 * Answer set model with an object id, its answers, its questionnaire and a date-time value. Of
 * these, only the object id can be assigned through this contract.
 */
using System;
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.DDR.Publics.Models
{
    public interface IAnswerSet : IObjectModel
    {
        HiXObjectReference ObjectId { get; set; }
        IEnumerable<IAnswer> AnswerList { get; }
        IQuestionnaire Questionnaire { get; }
        DateTime DateTime { get; }
   }
}
