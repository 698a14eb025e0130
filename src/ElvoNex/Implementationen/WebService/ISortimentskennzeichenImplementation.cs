/*
 * Contract returning an array of StkzEan entries for server parameters and a last-run timestamp.
 */
using System;
using GlobaleDefinitionen;
using GlobaleDefinitionen.WebService;

namespace ElvoNex.Implementationen.WebService
{
    public interface ISortimentskennzeichenImplementation
    {
        StkzEan[] HoleNeueSortimentskennzeichen(ServerParameter serverParameter, DateTime letzteAusfuehrung);
    }
}
