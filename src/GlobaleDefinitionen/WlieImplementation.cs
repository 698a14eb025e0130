using System.Collections.Generic;
using ElvoNex.Datenzugriff;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Reads table wlie.
    /// </summary>
    public class WlieImplementation : TabellenZugriff<Wlie>, IWlieService
    {
        /// <summary>
        /// The suppliers of the filter by short name, at most maxErgebnismenge of them.
        /// </summary>
        public IList<Wlie> HoleLieferantenSuchListe(IList<Filterkriterium> filter, string maxErgebnismenge)
        {
            return _Lese("SELECT * FROM wlie", filter, "ORDER BY wlie_kurz" + _Begrenzung(maxErgebnismenge));
        }

        public IList<Wlie> HoleAlleFuer(IList<Filterkriterium> filter)
        {
            return _Lese("SELECT * FROM wlie", filter, "ORDER BY wlie_key_wlie");
        }
    }
}
