/*
 * Checks whether a company exists for a member number by sending GET company/{member number} with
 * the credentials of the given customer number. The check passes only if the request reports no
 * error and the reply text passes a plain string check.
 */
using GlobaleDefinitionen;

namespace Implementationen.WebService
{
    public class UnternehmensPruefer : QualibetAufrufBasis, IUnternehmensPruefer
    {
        public bool PruefeUnternehmen(string kundennummer, string mitgliedsnummer)
        {
            // The numbers must be stored before _ErmittleZugangsdaten runs, because it reads the
            // customer number for its option lookups.
            _UebernehmeParameter(kundennummer, mitgliedsnummer);
            _ErmittleZugangsdaten();
            _BereiteRestAufrufVor();

            if (!_ErmittleUnternehmenBeiQualibet())
            {
                return false;
            }

            if(!_PruefeAntwortUnternehmen())
            {
                return false;
            }

            return true;
        }

        private void _UebernehmeParameter(string kundennummer, string mitgliedsnummer)
        {
            _Kundennummer = kundennummer;
            _Mitgliedsnummer = mitgliedsnummer;
            
        }

        private bool _ErmittleUnternehmenBeiQualibet()
        {
            // The full URL is built only for logging; the request itself uses the relative path
            // built below.
            var  aufrufString = string.Format("{0}company/{1}", _BasisUrl, _Mitgliedsnummer);
			ElvoNex.LogSchreiber.SchreibeLogEintrag(ElvoNex.LogLevel.Error, "Aufruf: " + aufrufString, "---", "BenutzerService", null);

			var url = string.Format("company/{0}", _Mitgliedsnummer);

            var fehlerObjekt = _RestWrapper.FuehreGetAus(url);
            if (fehlerObjekt.HatFehler())
            {
                ElvoNex.LogSchreiber.SchreibeLogEintrag(ElvoNex.LogLevel.Error, fehlerObjekt.Fehlermeldungen[0].Fehlermeldung, "---", "BenutzerService", null);
                return false;
            }

            return true;
        }

        private bool _PruefeAntwortUnternehmen()
        {
            var antwort = _RestWrapper.Antwort;
			ElvoNex.LogSchreiber.SchreibeLogEintrag(ElvoNex.LogLevel.Trace, "Unternehmensantwort: " + antwort, "---", "BenutzerService", null);

			// A blank reply, a reply containing the quoted key "error" and a reply containing an
			// empty object {} all count as not found. So {"id": 3} passes, while {"data": {}}
			// fails.
			if (string.IsNullOrWhiteSpace(antwort) 
                || antwort.Contains("\"error\"")
                || antwort.Contains("{}"))
            {
                ElvoNex.LogSchreiber.SchreibeLogEintrag(ElvoNex.LogLevel.Error, string.Format("Vertriebskundennummer: {0} / Mitgliedsnummer {1} wurde nicht bei Qualibet gefunden", _Kundennummer, _Mitgliedsnummer), "---", "BenutzerService", null);

			    return false;
            }

            return true;
        }
    }
}
