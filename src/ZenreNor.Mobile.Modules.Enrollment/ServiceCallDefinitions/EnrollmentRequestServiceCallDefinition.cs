/*
 * Fetches one enrollment from the enrollment service by its id: GetUri builds the versioned path,
 * GetAuthorizationString supplies a Basic header built from the request, and the base class sends
 * a GET and deserializes the JSON body into a ResponseEnrollmentObject, which ExecuteCallAsync
 * wraps in an EnrollmentResponse.
 */
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Modules.Enrollment.Models;
using ZenreNor.Mobile.Modules.Enrollment.Publics.Models;
using System;
using System.Linq;
using System.Text;

namespace ZenreNor.Mobile.Modules.Enrollment.ServiceCallDefinitions
{
    /// <inheritdoc cref="EnrollmentServiceCallDefinitionBase{TResult}"/>
    public class EnrollmentRequestServiceCallDefinition : EnrollmentServiceCallDefinitionBase<IEnrollmentResponse>
    {
        private const string ApiVersion = "v2.0";

        private readonly IEnrollmentRequest _enrollmentRequest;

        protected override string Resource { get; set; } = "enrollments";

        /// <inheritdoc />
        public EnrollmentRequestServiceCallDefinition(IEnrollmentRequest enrollmentRequest, IConnectionCluster connectionCluster)
            : base(connectionCluster)
        {
            // The one-argument base constructor turns authorization on, so the Basic header from
            // this request is always sent.
            _enrollmentRequest = enrollmentRequest ?? throw new ArgumentNullException(nameof(enrollmentRequest), "Can't request an enrollment without a request for an enrollment");
        }

        /// <inheritdoc />
        protected override async Task<IEnrollmentResponse> ExecuteCallAsync(ServiceCallContext context)
        {
            // A response object is always returned; when the base call fails it returns default,
            // leaving EnrollmentObject null.
            IEnrollmentResponse enrollmentResponse = new EnrollmentResponse();
            using (var cancellationTokenSource = new CancellationTokenSource())
            {
                var enrollmentObject = await this.GetAsync<ResponseEnrollmentObject>(GetAuthorizationString(), cancellationTokenSource.Token);
                enrollmentResponse.EnrollmentObject = enrollmentObject;
            }

            return enrollmentResponse;
        }

        /// <inheritdoc />
        protected override Uri GetUri()
        {
            var builder = new StringBuilder();
            if (!string.IsNullOrEmpty(ApiVersion))
            {
                builder.Append(ApiVersion);
                builder.Append("/");
            }

            // Whitespace counts as missing, so a Resource of "  " throws before any request is
            // built.
            if (string.IsNullOrWhiteSpace(Resource))
            {
                throw new NullReferenceException("No resource defined.");
            }

            builder.Append(Resource);
            builder.Append("/");
            builder.Append(_enrollmentRequest.EnrollmentId);

            // Relative combination follows System.Uri rules: with a base path ending in "/api/"
            // and EnrollmentId 42 the result is "/api/v2.0/enrollments/42", but without the
            // trailing slash the "api" segment is replaced.
            return new Uri(BaseUri, builder.ToString());
        }

        private AuthenticationHeaderValue GetAuthorizationString()
        {
            return new AuthenticationHeaderValue("Basic", _enrollmentRequest.EncodeEnrollmentString());
        }
    }
}
