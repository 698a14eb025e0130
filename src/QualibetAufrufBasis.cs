/*
 * Base class for the REST calls; it holds the shared connection state. A subclass sets
 * _Kundennummer and then calls _ErmittleZugangsdaten, which reads the base URL and the encrypted
 * access and secret keys as options for that customer. Before each request the subclass calls
 * _BereiteRestAufrufVor to set up the client and headers. Until _ErmittleZugangsdaten runs, the
 * URL and both keys stay empty strings.
 */
using ElvoNex.Tools;
using GlobaleDefinitionen;
using Implementationen.Verschluesselung;

namespace Implementationen.WebService
{
    public class QualibetAufrufBasis
    {
        public QualibetAufrufBasis():this(new RestWrapper(), new WoptImplementation(), new ElvoNexCryptoProvider())
        {}

        public QualibetAufrufBasis(IRestWrapper restWrapper, IWoptService woptImplementation, ICryptoProvider cryptoProvider)
        {
            _RestWrapper = restWrapper;
            _WoptImplementation = woptImplementation;
            _CryptoProvider = cryptoProvider;
        }

        /// <summary>
        /// Order matters: the server parameter built from _Kundennummer is the key for the three
        /// option reads that follow.
        /// </summary>
        protected void _ErmittleZugangsdaten()
        {
            _ErstelleServerParameter();
            _ErmittleBasisUrl();
            _ErmittleAccessKey();
            _ErmittleSecretKey();
        }

        private void _ErstelleServerParameter()
        {
            _ServerParameter = new ServerParameter
            {
                UserId = _Kundennummer
            };
        }


        private void _ErmittleBasisUrl()
        {
            _BasisUrl = _WoptImplementation.HoleOption<string>(_ServerParameter, 10);
        }

        private void _ErmittleAccessKey()
        {
            _AccessKey = _LiesUndEntschluesselOption(20);
        }

        private void _ErmittleSecretKey()
        {
            _SecretKey = _LiesUndEntschluesselOption(21);
        }

        /// <summary>
        /// Options 20 and 21 are stored encrypted and pass through the crypto provider; option 10,
        /// the base URL, is used as read.
        /// </summary>
        private string _LiesUndEntschluesselOption(int nummer)
        {
            var verschluesselterKey = _WoptImplementation.HoleOption<string>(_ServerParameter, nummer);

            return _CryptoProvider.Decrypt(verschluesselterKey);
        }

        /// <summary>
        /// The URL is set before the client is initialised. Every request gets the JSON content
        /// type and both keys as headers.
        /// </summary>
        protected void _BereiteRestAufrufVor()
        {
            _RestWrapper.SetzeUrl(_BasisUrl);
            _RestWrapper.InitialisiereRestClient();
            _RestWrapper.InitialisiereRestRequest();
            _RestWrapper.SetzeHeader("Content-Type", "application/json");
            _RestWrapper.SetzeHeader("secret-key", _SecretKey);
            _RestWrapper.SetzeHeader("access-key", _AccessKey);
        }




        protected string _Kundennummer;
        protected string _Mitgliedsnummer;
        protected string _AccessKey = string.Empty;
        protected string _SecretKey = string.Empty;
        protected string _BasisUrl = string.Empty;
        protected ServerParameter _ServerParameter;

        internal IRestWrapper _RestWrapper;
        internal ICryptoProvider _CryptoProvider;
        internal IWoptService _WoptImplementation;
    }
}
