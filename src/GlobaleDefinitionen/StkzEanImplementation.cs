using System;
using System.Collections.Generic;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen.WebService;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Reads table stkzean.
    /// </summary>
    public class StkzEanImplementation : TabellenZugriff<StkzEan>, IStkzEanService
    {
        /// <summary>
        /// The rows changed after the last run.
        /// </summary>
        public IList<StkzEan> HoleNeueSortimentskennzeichen(ServerParameter parameter, DateTime letzteAusfuehrung)
        {
            return _Lese("SELECT * FROM stkzean", Filterkriterium.FilterkriterienFuer<StkzEan>(Filtertyp.Startfilter, Operator.GroesserAls, x => x.Geaendert, letzteAusfuehrung), "ORDER BY Geaendert");
        }
    }
}
