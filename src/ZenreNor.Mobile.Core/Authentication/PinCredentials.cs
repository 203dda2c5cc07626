namespace ZenreNor.Mobile.Core.Authentication
{
    /// <summary>
    /// The credentials necessary to log on using a PIN
    /// </summary>
    internal sealed class PinCredentials : ICredentials
    {
        /// <summary>
        /// Holds the PIN as entered, in plain form.
        /// </summary>
        public string Pin { get; private set; }

        public PinCredentials(string pin)
        {
            Pin = pin;
        }
    }
}
