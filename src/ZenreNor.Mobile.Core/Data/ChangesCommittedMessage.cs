/*
 * Message carrying the service call definition whose changes were committed; ClassId is empty when
 * that definition provides no class id.
 */
using System;

namespace ZenreNor.Mobile.Core.Data
{
    public sealed class ChangesCommittedMessage : IMessage
    {
        internal ChangesCommittedMessage(IServiceCallDefinition source)
        {
            Source = source ?? throw new ArgumentNullException(nameof(source));
        }

        public IServiceCallDefinition Source { get; }

        public string ClassId => (Source as IClassIdProvider)?.ClassId ?? string.Empty;
    }
}
