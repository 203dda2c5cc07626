using ZenreNor.PlatformServices.Shared.Common;
using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.Serialization;
namespace ZenreNor.PlatformServices.Shared.Protocol
{
    /// <summary>
    /// PostValue that represents a field inside the Object type post value.
    /// This should only be used when creating or extracting fields from the 
    /// parent post value of type Object.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("PostValueField: Name = {_name}, Type = {ValueType}, Value = {Value}")]
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    public sealed class PostValueField : PostValue, INamedItem
    {
        //Members
        private string _name;

        /// <summary>
        /// Default constructor
        /// </summary>
        internal PostValueField()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name"></param>
        /// <param name="valueType"></param>
        /// <param name="value"></param>
        public PostValueField(string name, PostValueFieldType valueType, object value)
            :base(valueType, value)
        {
            // A null or empty name is accepted and stored unchanged.
            if (!string.IsNullOrEmpty(name))
            {
                // A colon is rejected in field names.
                if (name.IndexOf(':') >= 0)
                {
                    throw new ArgumentException("Invalid field name");
                }
                // A dot is rejected because PostValues.TryGetValue splits on '.' to walk nested
                // objects. A dotted name would be taken for a path and could not be found.
                if (name.IndexOf('.') >= 0)
                {
                    throw new ArgumentException("Invalid field name");
                }
            }
            this.Name = name;
        }

        /// <summary>
        /// The name of the field. Only used when used as a field to the parent type of Object.
        /// </summary>
        [DataMember]
        public string Name
        {
            get { return _name; }
            private set { _name = value; }
        }
    }
}
