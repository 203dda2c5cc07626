/*
 * Message carrying the personalization type of a shell section that has finished initializing.
 */
namespace ZenreNor.Mobile.Core.XF.Application.Shell
{
    internal class ShellSectionInitializedMessage : IMessage
    {
        public ShellSectionInitializedMessage(PersonalizationType personalizationType)
        {
            PersonalizationType = personalizationType;
        }

        public PersonalizationType PersonalizationType { get; }
    }
}
