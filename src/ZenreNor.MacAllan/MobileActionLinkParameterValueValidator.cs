/*
 * Accepts every parameter value: validation always passes, values come back unchanged, and
 * equality uses object.Equals. The private constructor means the one shared instance is reached
 * through Instance.
 */
namespace ZenreNor.MacAllan
{
    internal sealed class MobileActionLinkParameterValueValidator : IActionLinkParameterValueValidator
    {
        private static MobileActionLinkParameterValueValidator _instance;

        private MobileActionLinkParameterValueValidator()
        {
        }

        public bool AreEqual(object value1, object value2)
        {
            // object.Equals treats two nulls as equal and a single null as unequal, without
            // throwing.
            return object.Equals(value1, value2);
        }

        public object ProcessValue(ValueValidatorArguments arguments)
        {
            return arguments.Value;
        }

        public void ThrowIfContainsInvalidValue(ValueValidatorArguments arguments)
        {
        }

        public bool ValidateValueForParameter(ValueValidatorArguments arguments)
        {
            return true;
        }

        public static MobileActionLinkParameterValueValidator Instance
        {
            get
            {
                // Created on first access, then reused.
                return _instance ?? (_instance = new MobileActionLinkParameterValueValidator());
            }
        }
    }
}
