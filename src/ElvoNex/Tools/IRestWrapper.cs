/*
 * Abstracts a stepwise REST call: set the URL, create the client and the request, add headers and
 * a body, then run GET or POST.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Tools
{
    public interface IRestWrapper
    {
        string Antwort { get; }
        void SetzeUrl(string url);
        void InitialisiereRestClient();
        void InitialisiereRestRequest();
        void SetzeHeader(string name, string wert);
        void SetzeBody(string body);
        FehlerObjekt FuehreGetAus(string resource);
        FehlerObjekt FuehrePostAus(string resource);
    }
}
