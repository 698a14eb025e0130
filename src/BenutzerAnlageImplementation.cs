/*
 * Entry point for creating users. It takes one parameter object and validates the member number.
 * It then asks an IUnternehmensPruefer whether the company for the customer and member number
 * exists, and only after that hands the user list to an IBenutzerAnleger. When validation or the
 * company check fails, the status list is returned as it stands, which is empty, so callers get no
 * per-user entries. The steps pass data through instance fields, and _InitialisiereErgebnis resets
 * the result at the start of each call.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;
using GlobaleDefinitionen.WebService;

namespace Implementationen.WebService
{
    public class BenutzerAnlageImplementation : IBenutzerAnlageImplementation
    {
        public BenutzerAnlageImplementation() : this(new UnternehmensPruefer(), new BenutzerAnleger())
        {}

        public BenutzerAnlageImplementation(IUnternehmensPruefer unternehmensPruefer, IBenutzerAnleger benutzerAnleger)
        {
            _UnternehmensPruefer = unternehmensPruefer;
            _BenutzerAnleger = benutzerAnleger;
        }


        /// <summary>
        /// When both checks pass, returns whatever list the IBenutzerAnleger produces, with one
        /// status per user; otherwise returns a new empty list.
        /// </summary>
        public List<QualibetBenutzerStatus> LegeBenutzerFuerQualibetAn(QualibetBenutzerAnlageParameter benutzerParameter)
        {
            _InitialisiereErgebnis();

            if (!_UebernehmeParameter(benutzerParameter))
            {
               return _BenutzerStatus; 
            }

            if (!_PruefeUnternehmen())
            {
                return _BenutzerStatus;
            }

            _LegeAlleBenutzerAn();

            return _BenutzerStatus;
        }

        private void _InitialisiereErgebnis()
        {
            _BenutzerStatus = new List<QualibetBenutzerStatus>();
        }

        private bool _UebernehmeParameter(QualibetBenutzerAnlageParameter benutzerParameter)
        {
            if (string.IsNullOrWhiteSpace(benutzerParameter.KundenMitg))
            {
               ElvoNex.LogSchreiber.SchreibeLogEintrag(ElvoNex.LogLevel.Error, "Keine Mitgliedsnummer übergeben", "---", "BenutzerService", null); 
                return false;
            }

            _BenutzerParameter = benutzerParameter;
            // Both numbers are trimmed before use, so " 4711 " reaches the company check and the
            // user creation as "4711".
            _Kundennummer = benutzerParameter.KundenNr.Trim();
            _Mitgliedsnummer = _BenutzerParameter.KundenMitg.Trim();
            return true;
        }

        private bool _PruefeUnternehmen()
        {
            return _UnternehmensPruefer.PruefeUnternehmen(_Kundennummer, _Mitgliedsnummer);
        }

        private void _LegeAlleBenutzerAn()
        {
            _BenutzerStatus = _BenutzerAnleger.LegeAlleBenutzerAn(_Kundennummer, _Mitgliedsnummer, _BenutzerParameter.Benutzer);
        }



        private QualibetBenutzerAnlageParameter _BenutzerParameter;
        private string _Mitgliedsnummer;
        private string _Kundennummer;

        private List<QualibetBenutzerStatus> _BenutzerStatus;

        private readonly IUnternehmensPruefer _UnternehmensPruefer;
        private readonly IBenutzerAnleger _BenutzerAnleger;
    }
}
