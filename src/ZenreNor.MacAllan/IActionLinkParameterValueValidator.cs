/*
 * Internal contract for action link parameter values: converting a value, checking it, throwing on
 * invalid content and comparing two values for equality.
 */
namespace ZenreNor.MacAllan
{
    internal interface IActionLinkParameterValueValidator
    {
        object ProcessValue(ValueValidatorArguments arguments);

        bool ValidateValueForParameter(ValueValidatorArguments arguments);

        void ThrowIfContainsInvalidValue(ValueValidatorArguments arguments);

        bool AreEqual(object value1, object value2);
    }
}
