/*
 * Wraps validation results in an array that is copied once at construction and never changed
 * afterwards. It offers indexed access, enumeration and a check for errors.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Shared.Protocol
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.zenrenor.example/platformservices/datacontract")]
    public sealed class ValidationResults : IEnumerable<ExchangeValidationResult>
    {
        [DataMember(Name = "Results")]
        private ExchangeValidationResult[] _validationResults;

        private ValidationResults() { }

        public ExchangeValidationResult this[int index]
        {
            get { return _validationResults[index]; }
        }

        public ValidationResults(IEnumerable<ExchangeValidationResult> results)
        {
            if (results == null)
                throw new ArgumentNullException("results");

            // ToArray takes a snapshot, so later changes to the source sequence are not seen here.
            _validationResults = results.ToArray();
        }

        public bool ContainsError
        {
            get
            {
                // Skips null entries; a single result with Error severity is enough to make this
                // true, and an empty set gives false.
                return _validationResults.Any(x => x != null && x.Severity == ExchangeValidationResult.SeverityLevel.Error);
            }
        }

        /// <summary>
        /// A foreach directly on ValidationResults binds to this non-generic method and yields
        /// object. Typed iteration and LINQ go through the explicit
        /// IEnumerable&lt;ExchangeValidationResult&gt; implementation below.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return _validationResults.GetEnumerator();
        }

        IEnumerator<ExchangeValidationResult> IEnumerable<ExchangeValidationResult>.GetEnumerator()
        {
            return ((IEnumerable<ExchangeValidationResult>)_validationResults).GetEnumerator();
        }
    }
}
