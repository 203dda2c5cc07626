using ZenreNor.Mobile.Core.Enums;

namespace ZenreNor.Mobile.Core.Models
{
    /// <summary>
    /// IcameraServiceResult when more information needs to be exposed than just the bytearray.
    /// </summary>
    public class PhotoResult : ICameraResult<byte[]>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public PhotoResult(byte[] result) : this(result, result != null && result.Length > 0)
        {            
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public PhotoResult(byte[] result, bool isSucceeded) : this(result, 0, isSucceeded)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public PhotoResult(byte[] result, int rotation, bool isSucceeded)
        {
            // The array is stored as given, not copied.
            Result = result;
            IsSucceeded = isSucceeded;
            Rotation = rotation;
        }        

        public bool IsSucceeded { get; }

        public byte[] Result { get; }

        public int Rotation { get; }
    }
}
