/*
 * Probes a web address with a plain HTTP GET and reports the outcome as text, bypassing the
 * platform service layer. The address is normalised when it is set, and the call may run live in
 * offline mode.
 */
using ZenreNor.Mobile.Core.Data;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.ServiceCallDefinitions
{
    internal sealed class HealthcheckServiceCallDefinition : ServiceCallDefinition<string>, IPerformLiveCallDuringOfflineMode
    {
        private string _url;

        public string Url
        {
            get => _url;
            set
            {
                _url = value.Trim();
                if (!_url.StartsWith("https://", StringComparison.OrdinalIgnoreCase)
                    && !_url.StartsWith("http://", StringComparison.OrdinalIgnoreCase))
                {
                    _url = $"https://{_url}";
                }
            }
        }

        public HealthcheckServiceCallDefinition()
        {
        }

        protected override async Task<string> ExecuteCallAsync(ServiceCallContext context)
        {
            using (var httpClient = new HttpClient())
            {
                var response = new HttpResponseMessage();

                try
                {
                    response = await httpClient.GetAsync(Url)
                                               .ConfigureAwait(false);
                }
                catch (HttpRequestException)
                {
                    // Only request failures become this message; other exceptions, such as a
                    // timeout cancellation, propagate.
                    return "Server name or adress could not be found";
                }

                using (response)
                {
                    // Every status, success or not, is reported as number and name, e.g. 404 gives
                    // "404, NotFound".
                    return $"{(int) response.StatusCode}, {response.StatusCode}";
                }
            }
        }
    }
}
