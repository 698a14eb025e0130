/*
 * Searches customer data by building lists of filter criteria and passing them to injected
 * services. HoleAlleFuer queries Wknd records that match both a GLN and a customer number.
 * HoleAlleZuordnungen queries Wkli records that match only the customer GLN. The class holds no
 * state beyond the two services, so the calls can be made in any order.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace Implementationen.WebService
{
    public class SucheKundeImplementation : ISucheKundeService
    {
        #region Feldnamen
        readonly IWkndService _WkndImplementation;
        readonly IWkliService _WkliImplementation;
        #endregion

        #region Konstruktor
        /// <summary>
        /// The default constructor creates WkndImplementation and WkliImplementation; the second
        /// constructor lets other services be supplied.
        /// </summary>
        public SucheKundeImplementation() : this(new WkndImplementation(), new WkliImplementation())
        {
        
        }

        public SucheKundeImplementation(IWkndService wkndImplementation, IWkliService wkliImplementation)
        {
            _WkndImplementation = wkndImplementation;
            _WkliImplementation = wkliImplementation;
        }



        #endregion



        #region Schnittstellenmethoden
        public ObservableCollection<Wknd> HoleAlleFuer(ServerParameter parameter, string kundenGln, string kundenNr)
        {
            return _WkndImplementation.HoleAlleFuerFilter(parameter, _ErstelleWkndFilterFuer(kundenGln, kundenNr));
        }

        /// <summary>
        /// Both criteria use Filtertyp.And with Operator.Gleich, so a record has to match the GLN
        /// and the customer number. Both values are passed on unchanged, including null or empty
        /// strings.
        /// </summary>
        private IList<Filterkriterium> _ErstelleWkndFilterFuer(string kundenGln, string kundenNr)
        {
            return new List<Filterkriterium>
            {
                new Filterkriterium
                {
                    // The GLN is compared against table field wknd_iln, and the customer number on
                    // the second criterion against wknd_nr.
                    Filtertyp = Filtertyp.And,
                    Operator = Operator.Gleich,
                    Tabellenfeld = "wknd_iln",
                    Wert = kundenGln
                },
                new Filterkriterium
                {
                    Filtertyp = Filtertyp.And,
                    Operator = Operator.Gleich,
                    Tabellenfeld = "wknd_nr",
                    Wert = kundenNr
                },
            };
        }

        public ObservableCollection<Wkli> HoleAlleZuordnungen(ServerParameter parameter, string kundenGln)
        {
            return _WkliImplementation.HoleAlleFuerFilter(parameter, _ErstelleWkliFilterFuer(kundenGln));
        }

        /// <summary>
        /// A single equality criterion on wkli_kund_gln selects every assignment stored for the
        /// given customer GLN.
        /// </summary>
        private IList<Filterkriterium> _ErstelleWkliFilterFuer(string kundenGln)
        {
            return new List<Filterkriterium>
            {
                new Filterkriterium
                {
                    Filtertyp = Filtertyp.And,
                    Operator = Operator.Gleich,
                    Tabellenfeld = "wkli_kund_gln",
                    Wert = kundenGln
                }
            };
        }
        #endregion
    }
}
