using System.Collections.Generic;
using ElvoNex.Datenzugriff;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Reads table waka.
    /// </summary>
    public class WakaImplementation : TabellenZugriff<Waka>, IWakaService
    {
        /// <summary>
        /// The components of a display are the articles of its catalogue whose
        /// waka_display_key_waka names the display.
        /// </summary>
        public IList<Waka> HoleDisplaykomponentenFuer(ServerParameter parameter, int keyWkat, int keyWaka)
        {
            return _Lese("SELECT * FROM waka", new List<Filterkriterium>
            {
                Filterkriterium.FilterkriteriumFuer(Filtertyp.Startfilter, Operator.Gleich, "waka_key_wkat", keyWkat),
                Filterkriterium.FilterkriteriumFuer(Filtertyp.Startfilter, Operator.Gleich, "waka_display_key_waka", keyWaka)
            }, "ORDER BY waka_key_waka");
        }
    }
}
