/*
 * Takes a phone number and a name to call, with two read-write prefix flags.
 */
namespace ZenreNor.Mobile.Core.Services.Interface {
    public interface IPhoneService
    {
        bool UseAnonymousPrefix { get; set; }
        bool UseInternationalPrefix { get; set; }

        void CallPhoneNumber(string phoneNumber, string name);
    }
}
