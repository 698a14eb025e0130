/*
 * Contract that creates users from a QualibetBenutzerAnlage list for a customer number and member
 * number, returning QualibetBenutzerStatus entries.
 */
using System.Collections.Generic;
using GlobaleDefinitionen.WebService;

namespace Implementationen.WebService
{
    public interface IBenutzerAnleger
    {
        List<QualibetBenutzerStatus> LegeAlleBenutzerAn(string kundennummer, string mitgliedsnummer, List<QualibetBenutzerAnlage> benutzer);
    }
}
