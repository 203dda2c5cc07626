using ZenreNor.Mobile.Core;

namespace ZenreNor.Mobile.Modules.Workflow.Publics
{
    /// <summary>
    /// Message informing the receiver the order has the field 'setting' (zorg naar aanleiding van).
    /// </summary>
    /// <seealso cref="ZenreNor.Mobile.Core.IMessage" />
    public class OrderHasSettingFieldMessage : IMessage
    {
        /// <summary>
        /// When TRUE, the order has the field setting
        /// </summary>
        public bool HasSettingField { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="OrderHasSettingFieldMessage"/> class.
        /// </summary>
        /// <param name="hasSettingField">When TRUE, the order has the field setting</param>
        public OrderHasSettingFieldMessage(bool hasSettingField)
        {
            // The setter is public, so a receiver can change this value after the message is sent.
            HasSettingField = hasSettingField;
        }
    }
}
