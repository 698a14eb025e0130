/*
 * Contract that creates users from a QualibetBenutzerAnlageParameter and returns a list of
 * QualibetBenutzerStatus.
 */
using System.Collections.Generic;
using GlobaleDefinitionen.WebService;

namespace Implementationen.WebService
{
    public interface IBenutzerAnlageImplementation
    {
        List<QualibetBenutzerStatus> LegeBenutzerFuerQualibetAn(QualibetBenutzerAnlageParameter benutzerParameter);
    }
}
