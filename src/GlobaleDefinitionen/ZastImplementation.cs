using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ElvoNex.Datenzugriff;
using MySqlConnector;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Reads table zast, the central article master.
    /// </summary>
    public class ZastImplementation : TabellenZugriff<Zast>, IZastService
    {
        /// <summary>
        /// As NurMemTab; a customer that uses its supplier supplement sees only the suppliers
        /// assigned to its GLN in wkli.
        /// </summary>
        public IList<Zast> HoleDatenFuerAuswahlArtikel(IList<Filterkriterium> filter, string orderby, string maxErgebnismenge, string kundenGln, bool kundenLieferantenErgaenzungNutzen, int kundenNr)
        {
            if (!kundenLieferantenErgaenzungNutzen)
            {
                return HoleDatenFuerAuswahlArtikelNurMemTab(filter, orderby, maxErgebnismenge, kundenGln, false, kundenNr);
            }
            return _Lese("SELECT zast.* FROM zast JOIN wkli ON wkli_lief_gln = zast_lief_gln AND wkli_kund_gln = @kundenGln", filter,
                orderby + _Begrenzung(maxErgebnismenge), new MySqlParameter("@kundenGln", kundenGln));
        }

        /// <summary>
        /// The rows of zast alone for the filter, in the given order, at most maxErgebnismenge.
        /// </summary>
        public IList<Zast> HoleDatenFuerAuswahlArtikelNurMemTab(IList<Filterkriterium> filter, string orderby, string maxErgebnismenge, string kundenGln, bool kundenLieferantenErgaenzungNutzen, int kundenNr)
        {
            return _Lese("SELECT * FROM zast", filter, orderby + _Begrenzung(maxErgebnismenge));
        }

        /// <summary>
        /// s and e are the same row: e the EAN searched, s the image source.
        /// </summary>
        public IList<Zast> HoleWebServiceBildNamen(IList<Filterkriterium> filter)
        {
            return _Lese("SELECT s.* FROM zast s JOIN zast e ON e.zast_key_zast = s.zast_key_zast", filter, string.Empty);
        }

        /// <summary>
        /// The distinct key pairs whose catalogue changed since the date.
        /// </summary>
        public KatalogArtikelSchluessel[] HoleGeaenderteKatalogArtikel(string abdatum)
        {
            var datum = DateTime.Parse(abdatum, CultureInfo.InvariantCulture);
            return _Lese("SELECT DISTINCT zast_key_wkat, zast_key_waka FROM zast",
                    Filterkriterium.FilterkriterienFuer<Zast>(Filtertyp.Startfilter, Operator.GroesserGleich, x => x.zast_wkat_editdat, datum), string.Empty)
                .Select(x => new KatalogArtikelSchluessel { KatalogKey = x.zast_key_wkat, ArtikelKey = x.zast_key_waka })
                .ToArray();
        }
    }
}
