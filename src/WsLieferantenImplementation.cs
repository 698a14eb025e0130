/*
 * Loads suppliers by key and maps them to web-service objects. The key list is turned into a
 * single OR filter with one equality comparison per key, and the matching Wlie rows are fetched.
 * Each row is then copied field by field into a WsLieferant. Empty input or an empty result gives
 * an empty list, never null.
 */
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;
using GlobaleDefinitionen.WebService;
using Implementationen;

namespace Implementationen.WebService
{
    public class WsLieferantenImplementation : IWsLieferantenService
    {
        private readonly IWlieService _WlieImplementation;

        public WsLieferantenImplementation()
            : this(new WlieImplementation())
        {
        }

        public WsLieferantenImplementation(IWlieService wlieImplementation)
        {
            _WlieImplementation = wlieImplementation;
        }

        /// <summary>
        /// A null or empty key list returns an empty list without querying.
        /// </summary>
        public IList<WsLieferant> HoleFuer(IList<int> wliekey)
        {
            if (wliekey == null
                || !wliekey.Any())
                return new List<WsLieferant>();

            var filter = _ErstelleFilter(wliekey);
            var manuLieferanten = _WlieImplementation.HoleAlleFuer(filter);
            
            return _ErstelleErgebnisliste(manuLieferanten);
        }

        private IList<Filterkriterium> _ErstelleFilter(IEnumerable<int> wlikeys)
        {
            // One outer criterion carries every key comparison as its child, combined with logical
            // OR. With keys 3 and 7 that gives wlie_key_wlie = 3 OR wlie_key_wlie = 7.
            var filter = new List<Filterkriterium>
                {
                    new Filterkriterium
                        {
                            FilterListe = new List<Filterkriterium>(),
                            Filtertyp = Filtertyp.Oder
                        }
                };


            // Duplicate keys just add repeated comparisons to the OR, which does not change the
            // matches.
            foreach (int key in wlikeys)
            {
                filter.First().FilterListe.Add(_ErstellewliekeyFilter(key));
            }

            return filter;
        }

        /// <summary>
        /// Builds one comparison of the table field wlie_key_wlie for equality with the key.
        /// </summary>
        private Filterkriterium _ErstellewliekeyFilter(int key)
        {
            return new Filterkriterium
                {
                    Filtertyp = Filtertyp.Feldvergleich,
                    Operator = Operator.Gleich,
                    Tabellenfeld = "wlie_key_wlie",
                    Wert = key
                };
        }

        /// <summary>
        /// Results keep the order returned by the query, with one WsLieferant per Wlie row.
        /// </summary>
        private IList<WsLieferant> _ErstelleErgebnisliste(IList<Wlie> wlieliste)
        {
            if (wlieliste == null
                || !wlieliste.Any())
                return new List<WsLieferant>();

            return wlieliste.Select(_ErstelleWsLieferantAusWlie).ToList();
        }

        private WsLieferant _ErstelleWsLieferantAusWlie(Wlie wlie)
        {
            return new WsLieferant
                {
                    Fax = wlie.wlie_fax,
                    GLN = wlie.wlie_gln,
                    HausNr = wlie.wlie_hausnr,
                    KurzBez = wlie.wlie_kurz,
                    Land = wlie.wlie_land,
                    LieferantenNr = wlie.wlie_org_liefnr.ToString(System.Globalization.CultureInfo.InvariantCulture),
                    Name1 = wlie.wlie_name1,
                    Name2 = wlie.wlie_name2,
                    Ort = wlie.wlie_ort,
                    Plz = wlie.wlie_plz,
                    Sprache = wlie.wlie_sprache,
                    Strasse = wlie.wlie_strasse,
                    Telefon = wlie.wlie_telefon,
                    UstId = wlie.wlie_ustid,
                    Waehrung = wlie.wlie_waehrung,
                    Web = wlie.wlie_web
                };
        }
    }
}
