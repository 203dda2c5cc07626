/*
 * Builds a workflow exception whose message is extended with the workflow's first object id and
 * its description. It also appends the inner exception's message before the text is passed to the
 * base exception.
 */
using System;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;

namespace ZenreNor.Mobile.Modules.Workflow.Classes
{
    /// <summary>
    /// An exception threown for problems in the application of the Workflow module
    /// </summary>
    public class WorkflowException : Exception
    {
        internal WorkflowException(IWorkflow workflow, string message, Exception innerException)
            : base(DecorateWorkflowExceptionMessage(message, workflow, innerException), innerException) { }

        private static string DecorateWorkflowExceptionMessage(string message, IWorkflow workflow, Exception innerException)
        {
            // Without a workflow, or when its object id is void, the message is returned unchanged
            // and the inner exception's message is not appended either.
            if (workflow != null && !workflow.ObjectId.IsVoid)
            {
                message = message + " (workflow : " + workflow.ObjectId.ObjectIds[0] + " " + workflow.Description + ")";

                if (innerException != null)
                {
                    var innerMessage =  Environment.NewLine + "Reason : " + innerException.Message;
                    message = message + innerMessage;
                }
            }

            return message;
        }
    }
}
