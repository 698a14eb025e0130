/*
 * Fetches new assortment-code EAN entries changed since the last run by delegating to an
 * IStkzEanService, and returns that service's list as an array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService
{
    public class SortimentskennzeichenImplementation : ISortimentskennzeichenImplementation
    {
        readonly IStkzEanService _StkzEanService;

        /// <summary>
        /// The default constructor uses StkzEanImplementation; the second constructor lets a
        /// different IStkzEanService be supplied.
        /// </summary>
        public SortimentskennzeichenImplementation() : this(new StkzEanImplementation())
        {
        }

        public SortimentskennzeichenImplementation(IStkzEanService stkzEanService)
        {
            _StkzEanService = stkzEanService;
        }

        public GlobaleDefinitionen.WebService.StkzEan[] HoleNeueSortimentskennzeichen(ServerParameter serverParameter, DateTime letzteAusfuehrung)
        {
            IList<GlobaleDefinitionen.WebService.StkzEan> stkzEanListe = _StkzEanService.HoleNeueSortimentskennzeichen(serverParameter, letzteAusfuehrung);
            // ToArray copies the list into a new array of the same length and order.
            return stkzEanListe.ToArray();
        }
    }
}
