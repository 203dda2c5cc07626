namespace ZenreNor.PlatformServices.Shared.Protocol
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// A color given by its alpha, red, green and blue components.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    public sealed class HiXColorObject
    {
        /// <summary>Initializes a new instance of the <see cref="HiXColorObject"/> class. Only used for serialization.</summary>
        private HiXColorObject()
        {
        }

        /// <summary>Initializes a new instance of the <see cref="HiXColorObject"/> class.</summary>
        public HiXColorObject(byte alpha, byte red, byte green, byte blue)
        {
            Alpha = alpha;
            Red = red;
            Green = green;
            Blue = blue;
        }

        /// <summary>Gets the alpha (opacity) component.</summary>
        [DataMember]
        public byte Alpha { get; private set; }

        /// <summary>Gets the red component.</summary>
        [DataMember]
        public byte Red { get; private set; }

        /// <summary>Gets the green component.</summary>
        [DataMember]
        public byte Green { get; private set; }

        /// <summary>Gets the blue component.</summary>
        [DataMember]
        public byte Blue { get; private set; }
    }
}
