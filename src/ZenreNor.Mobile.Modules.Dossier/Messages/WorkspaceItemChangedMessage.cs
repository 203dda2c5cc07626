/*
 * Wraps a workspace item holder in an IMessage whose payload is set once in the constructor and
 * then only read.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Modules.Dossier.Models.Workspace;

namespace ZenreNor.Mobile.Modules.Dossier.Messages
{
    // ReSharper disable once UnusedType.Global
    public class WorkspaceItemChangedMessage : IMessage
    {
        public WorkspaceItemHolder WorkspaceItemHolder { get; }
        
        /// <summary>
        /// The holder is stored exactly as passed, and a null argument is not rejected.
        /// </summary>
        public WorkspaceItemChangedMessage(WorkspaceItemHolder workspaceItemHolder)
        {
            WorkspaceItemHolder = workspaceItemHolder;
        }
    }
}
