/*
 * Keeps the fully formatted text of another exception, including type, message, stack and nested
 * exceptions, and carries it through serialization. TraceFormatter prints this stored text instead
 * of formatting the exception again.
 */
namespace ZenreNor.PlatformServices.Diagnostics
{
    using System;
    using System.Runtime.Serialization;
    using System.Security;

    [Serializable]
    public sealed class FormattedException : Exception
    {
        /// <summary>
        /// Only the message and formatted text are kept. The given exception is not stored as
        /// InnerException.
        /// </summary>
        public FormattedException(Exception ex)
            : base(ex.Message)
        {
            this.FormattedExceptionText = TraceFormatter.FormatException(ex);
        }

        [SecuritySafeCritical]
        private FormattedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            this.FormattedExceptionText = info.GetString("FormattedExceptionText");
        }

        [SecurityCritical]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // The text is stored under the same key the deserializing constructor reads, so both
            // must change together.
            info.AddValue("FormattedExceptionText", this.FormattedExceptionText);
            base.GetObjectData(info, context);
        }

        public string FormattedExceptionText { get; private set; }
    }
}
