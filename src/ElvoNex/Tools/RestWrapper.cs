/*
 * Wraps RestSharp for calls made in a fixed order. SetzeUrl comes before InitialisiereRestClient,
 * which reads _Url only then. InitialisiereRestRequest comes before any header or body, because
 * those are added to _RestRequest. One of the execute methods comes last. Client and request are
 * kept between calls, so headers and body pile up until the request is initialised again.
 */
using GlobaleDefinitionen;
using RestSharp;

namespace ElvoNex.Tools
{
    /// <summary>
    /// A synchronous REST call through RestSharp: the client holds the base URL, the request the
    /// headers and the body; Antwort holds the content of the last response.
    /// </summary>
    public class RestWrapper : IRestWrapper
    {
        private string _Url;
        private RestClient _RestClient;
        private RestRequest _RestRequest;

        public string Antwort { get; private set; }

        public void SetzeUrl(string url)
        {
            _Url = url;
        }

        public void InitialisiereRestClient()
        {
            _RestClient = new RestClient(_Url);
        }

        public void InitialisiereRestRequest()
        {
            _RestRequest = new RestRequest();
        }

        public void SetzeHeader(string name, string wert)
        {
            _RestRequest.AddHeader(name, wert);
        }

        public void SetzeBody(string body)
        {
            _RestRequest.AddParameter("application/json", body, ParameterType.RequestBody);
        }

        public FehlerObjekt FuehreGetAus(string resource)
        {
            return _FuehreAus(resource, Method.GET);
        }

        public FehlerObjekt FuehrePostAus(string resource)
        {
            return _FuehreAus(resource, Method.POST);
        }

        private FehlerObjekt _FuehreAus(string resource, Method methode)
        {
            // Resource and method are set on the shared request, so a second call reuses the
            // headers and body already added.
            _RestRequest.Resource = resource;
            _RestRequest.Method = methode;
            var response = _RestClient.Execute(_RestRequest);
            // Antwort is set before the error checks, so it also holds the content of a failed
            // call.
            Antwort = response.Content;
            if (response.ErrorException != null)
            {
                return new FehlerObjekt(response.ErrorException.Message);
            }

            // A non-success status gives one message made of the numeric code and the body, such
            // as 404 followed by a space and the content.
            return response.IsSuccessful ? new FehlerObjekt() : new FehlerObjekt((int)response.StatusCode + " " + response.Content);
        }
    }
}
