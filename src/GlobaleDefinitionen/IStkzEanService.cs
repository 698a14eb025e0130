/*
 * Declares fetching a list of StkzEan items, given the time of the last run.
 */
using System;
using System.Collections.Generic;
using GlobaleDefinitionen.WebService;

namespace GlobaleDefinitionen
{
    public interface IStkzEanService
    {
        IList<StkzEan> HoleNeueSortimentskennzeichen(ServerParameter parameter, DateTime letzteAusfuehrung);
    }
}
