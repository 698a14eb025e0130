/*
 * Creates users one by one through POST requests to the "user" endpoint and reports a status for
 * each user. After checking its input, it loads the base URL and access keys through the inherited
 * _ErmittleZugangsdaten. For each user it then prepares a request, builds a JSON body from a
 * template, posts it and inspects the reply text. A user counts as created only if the POST
 * reports no error and the reply passes the text check. Either failure marks only that user false,
 * and the loop goes on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ElvoNex;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;
using GlobaleDefinitionen.WebService;

namespace Implementationen.WebService
{
    public class BenutzerAnleger : QualibetAufrufBasis, IBenutzerAnleger
    {
        
        public List<QualibetBenutzerStatus> LegeAlleBenutzerAn(string kundennummer, string mitgliedsnummer,
            List<QualibetBenutzerAnlage> benutzer)
        {
            _InitialisiereErgebnis();

            // A blank member number or a null or empty user list ends the call before any
            // credentials are read, and an empty list is returned.
            if (!_UebernehmeParameter(kundennummer, mitgliedsnummer, benutzer))
            {
                return _Ergebnis;
            }

            // Must run before the loop. It builds _ServerParameter from _Kundennummer, which
            // _UebernehmeParameter has just set. It also fills the URL and keys that
            // _BereiteRestAufrufVor puts into each request.
            _ErmittleZugangsdaten();
            _LegeAlleBenutzerAn();

            return _Ergebnis;
        }

        private void _InitialisiereErgebnis()
        {
            _Ergebnis = new List<QualibetBenutzerStatus>();
        }

        private bool _UebernehmeParameter(string kundennummer, string mitgliedsnummer,
            List<QualibetBenutzerAnlage> benutzer)
        {
            if (string.IsNullOrWhiteSpace(mitgliedsnummer))
            {
                return false;
            }

            if(benutzer == null || !benutzer.Any())
            {
                return false;
            }

            _Kundennummer = kundennummer;
            _Mitgliedsnummer = mitgliedsnummer;
            _Benutzer = benutzer;
            return true;
        }

        private void _LegeAlleBenutzerAn()
        {
            foreach (var benutzer in _Benutzer)
            {
                bool status = _LegeBenutzerAn(benutzer);

                // Domainlogin is copied into the status so the caller can match each result to its
                // input; the list keeps the input order.
                _Ergebnis.Add(new QualibetBenutzerStatus{Status = status, Domainlogin = benutzer.Domainlogin});
            }
        }

        private bool _LegeBenutzerAn(QualibetBenutzerAnlage benutzer)
        {
            // Runs for every user, so each POST goes through InitialisiereRestClient and
            // InitialisiereRestRequest before its body is set.
            _BereiteRestAufrufVor();

            if (!_LegeBeiQualibetAn(benutzer))
            {
                return false;
            }

            if(!_PruefeAntwortFuer(benutzer))
            {
                return false;
            }
            
            return true;
        }

        private bool _LegeBeiQualibetAn(QualibetBenutzerAnlage benutzer)
        {
            var body = _ErzeugeBody(benutzer);

            _RestWrapper.SetzeBody(body);

            // This string is built only for the trace log; the request itself passes the relative
            // path "user".
            var aufrufString = string.Format("{0}user ({1})", _BasisUrl, benutzer.Username);
            LogSchreiber.SchreibeLogEintrag(LogLevel.Trace, "Aufruf: " + aufrufString, "---", "BenutzerService", null);

            var fehlerObjekt = _RestWrapper.FuehrePostAus("user");

            if (fehlerObjekt.HatFehler())
            {
                LogSchreiber.SchreibeLogEintrag(LogLevel.Error, fehlerObjekt.Fehlermeldungen[0].Fehlermeldung, "---", "BenutzerService", null);

                return false;
            }

            return true;
        }    


        private string _ErzeugeBody(QualibetBenutzerAnlage benutzer)
        {
            // The outer braces are added here and not in the template, because string.Format
            // treats braces as placeholders. The password is decrypted before it is masked. Aktiv
            // becomes the bare JSON literal true or false, which placeholder {6} leaves unquoted.
            return "{" + string.Format(_TemplateString,
                _MaskiereJson(_Mitgliedsnummer),
                _MaskiereJson(benutzer.Username),
                _MaskiereJson(_Entschluessele(benutzer.Passwort)),
                _MaskiereJson(benutzer.Email),
                _MaskiereJson(benutzer.Vorname),
                _MaskiereJson(benutzer.Name),
                benutzer.Aktiv ? "true" : "false") + 
            "}";
        }

        private static string _MaskiereJson(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }

            var ergebnis = new StringBuilder(text.Length);
            foreach (var zeichen in text)
            {
                switch (zeichen)
                {
                    case '"':
                        ergebnis.Append("\\\"");
                        break;
                    case '\\':
                        ergebnis.Append("\\\\");
                        break;
                    default:
                        if (zeichen < ' ')
                        {
                            ergebnis.Append("\\u").Append(((int)zeichen).ToString("x4"));
                        }
                        else
                        {
                            ergebnis.Append(zeichen);
                        }
                        break;
                }
            }

            return ergebnis.ToString();
        }

        private string _Entschluessele(string text)
        {
            return _CryptoProvider.Decrypt(text);
        }

        private bool _PruefeAntwortFuer(QualibetBenutzerAnlage benutzer)
        {
            var antwort = _RestWrapper.Antwort;
            LogSchreiber.SchreibeLogEintrag(LogLevel.Trace, "Benutzerantwort: " + antwort + " für (" + benutzer.Username + ")", "---", "BenutzerService", null);

            // The reply check works on text only and ignores case: the reply must contain "id" and
            // must not contain "error". So {"id": 17} passes, while {"id": 17, "errors": []} fails
            // because "errors" contains "error", and an empty body fails too.
            if (string.IsNullOrWhiteSpace(antwort)
                || !antwort.ToLower().Contains("id")
                || antwort.ToLower().Contains("error"))
            {
                LogSchreiber.SchreibeLogEintrag(LogLevel.Error, String.Format("Benutzer: {0} konnte nicht angelegt werden", benutzer.Username), "---", "BenutzerService", null);
                return false;
            }

            return true;
        }




        private List<QualibetBenutzerStatus> _Ergebnis;
        private List<QualibetBenutzerAnlage> _Benutzer;

        /// <summary>
        /// Verbatim string in which doubled quotes become single quotes. _ErzeugeBody fills {0} to
        /// {6} in this order: member number, username, password, email, first name, last name,
        /// active flag.
        /// </summary>
        private string _TemplateString = @"
  ""organisation_number"": ""{0}"", 
  ""username"": ""{1}"",
  ""password"": ""{2}"",
  ""email"": ""{3}"",
  ""first_name"": ""{4}"",
  ""last_name"": ""{5}"",
  ""is_active"": {6}
";
    }
}
