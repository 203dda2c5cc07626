using System;
using System.Runtime.Serialization;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol
{
    /// <summary>
    ///     Contract that represents server validations, Holder contains either a validation object, or exception has been
    ///     thrown on the server on validation.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.example/platformservices/datacontract")]
    public sealed class ValidationHolder
    {
        /// <summary>
        /// Serialized through the private fields. The public getters have no setters, so the values
        /// are fixed once the holder is constructed.
        /// </summary>
        [DataMember(Name = "Validation")] [DisableHiXClassIdValidation] private ExchangeObject _validation;

        [DataMember(Name = "HadException")] private bool _hadException;

        /// <summary>
        ///     Always gets a hix object, given that the validation has finished on the server without any exceptions
        /// </summary>
        /// <value>
        ///     When <see cref="HadException" />  is true this object does not contain information, otherwise it will contain
        ///     information about the validation
        /// </value>
        public ExchangeObject Validation
        {
            get { return _validation; }
        }

        /// <summary>
        ///     Gets the type of the validation.
        /// </summary>
        /// <value>
        ///     The type of the validation.
        /// </value>
        /// <exception cref="System.ArgumentNullException">
        ///     Validation object is empty or subtype of meldType is null when there
        ///     is no exception on the server side.
        /// </exception>
        public ValidationType ValidationType
        {
            get
            {
                // Throws even when HadException is true, so a holder for a server exception still
                // needs a Validation object.
                if (Validation == null)
                {
                    throw new ArgumentNullException("Validation object is empty");
                }

                if (!HadException)
                {
                    // The "MeldType" value is read as a string holding an integer code and cast
                    // straight to ValidationType. A code outside the enum is not rejected, and
                    // text that is not a number makes int.Parse throw.
                    string meldTypeString = Validation.GetValue<string>(true, "MeldType");

                    if (string.IsNullOrEmpty(meldTypeString))
                    {
                        throw new ArgumentNullException("meldType");
                    }

                    return (ValidationType)int.Parse(meldTypeString);
                }

                // For an exception holder, MeldType is never read.
                return ValidationType.EXCEPTION;
            }
        }

        /// <summary>
        ///     Whether the server threw an exception.
        /// </summary>
        /// <value>
        ///     <c>true</c> if it had an exception; otherwise, <c>false</c>.
        /// </value>
        public bool HadException
        {
            get { return _hadException; }
        }

        /// <summary>
        ///     Prevents a default instance of the <see cref="ValidationHolder" /> class from being created.
        /// </summary>
        private ValidationHolder()
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="ValidationHolder" /> class.
        /// </summary>
        /// <param name="validation">The validation.</param>
        /// <param name="HadException">if set to <c>true</c> [had exception].</param>
        public ValidationHolder(ExchangeObject validation, bool HadException)
        {
            _validation = validation;
            _hadException = HadException;
        }

        /// <summary>
        /// Throws on a null type. The value "1" is the only one treated as must-edit.
        /// </summary>
        public static bool IsMustEdit(string type)
        {
            return type.Equals("1");
        }
    }
}
