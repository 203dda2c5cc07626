/*
 * Describes an order step as an object model: its activities, completion state, three flags about
 * questionnaire activities and how activity results are determined, and an asynchronous
 * initializer.
 */
using ZenreNor.Mobile.Core.Data;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Workflow.Publics.Models
{
    public interface IOrderStep : IObjectModel
    {
        IEnumerable<IOrderActivity> Activities { get; }
        bool IsCompleted { get; }
        bool HasQuestionnaireActivity { get; }
        bool HasActivityWithDirectlyDeterminedResult { get; }
        bool HasActivityWithResultDeterminedByTarget { get; }
        Task InitializeAsync();
    }
}
