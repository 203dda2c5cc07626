/*
 * Exception that carries an action uri and optional creator info and appends both to Message. The
 * two extra fields are written to serialization data under the keys "Uri" and "CreatorInfo" and
 * read back from the same keys.
 */
using System;
using System.Runtime.Serialization;
using System.Security;

namespace ZenreNor.MacAllan
{
    /// <summary>
    /// The exception that is thrown when a certain action result was required but could not be retrieved
    /// </summary>
    [Serializable]
    public class ActionException : Exception
    {
        private readonly string _uri;

        private readonly string _creatorInfo;

        public ActionException(string uri) : this(uri, "An error has occurred in the Action") { }

        public ActionException(string uri, string message) : this(uri, message, "") { }

        /// <summary>
        /// The uri is stored in its string form.
        /// </summary>
        internal ActionException(ActionUri actionUri, string message) : this(actionUri.ToString(), message, "") { }

        public ActionException(string uri, string message, string creatorInfo) : base(message)
        {
            this._uri = uri;
            this._creatorInfo = creatorInfo;
        }

        public ActionException(string uri, Exception inner) : this(uri, "An error has occurred in the Action", inner) { }

        public ActionException(string uri, string message, Exception inner) : this(uri, message, inner, "") { }

        public ActionException(string uri, string message, Exception inner, string creatorInfo) : base(message, inner)
        {
            this._uri = uri;
            this._creatorInfo = creatorInfo;
        }

        /// <summary>
        /// Reads the same keys GetObjectData writes, so the two key names must stay in step.
        /// </summary>
        protected ActionException(
            SerializationInfo info,
            StreamingContext context) : base(info, context) 
        {
            this._uri = info.GetString("Uri");
            this._creatorInfo = info.GetString("CreatorInfo");
        }

        /// <summary>
        /// For message "Action not found" and uri "x", the result is that message, a newline, then
        /// "Uri: x". The "Info:" line appears only for non-empty creator info, and the shorter
        /// constructors pass an empty string.
        /// </summary>
        public override string Message
        {
            get
            {
                string message = base.Message;
                if (!string.IsNullOrEmpty(_uri))
                {
                    message = $"{message}{Environment.NewLine}Uri: {_uri}";
                }
                if (!string.IsNullOrEmpty(_creatorInfo))
                {
                    message = $"{message}{Environment.NewLine}Info: {_creatorInfo}";
                }
                return message;
            }
        }

        [SecurityCritical]
        public override void GetObjectData(
            SerializationInfo info,
            StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            base.GetObjectData(info, context);
            info.AddValue("Uri", this._uri, typeof(string));
            info.AddValue("CreatorInfo", this._creatorInfo, typeof(string));
        }
    }
}
