using System;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.DDR.Publics.Models
{
    public interface IObjectField : IObjectModelField
    {
        /// <summary>
        /// Gets or sets the value for the ChangeObject. This action is responsible for putting the buffered value
        /// on the AnswerSet and to change the right value on the ObjectModel.
        /// </summary>
        Action CommitAnswerInAnswerSet { get; set; }
    }
}
