/*
 * Translates catalog article search parameters into a list of Filterkriterium objects, each naming
 * a table field, an operator and a value; nested criteria carry sub-lists. ErstelleFilterAus
 * resets the result and runs a fixed sequence of steps. These steps share instance fields: the
 * validated parameters, the cleaned order number, the mapped country and a scratch list that is
 * built twice and appended as one nested criterion each time. The final country, ECC, Obdemex and
 * BTE steps act only if earlier steps already produced criteria. LaenderKennzeichenKorrigierer
 * maps short country codes to two-letter codes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ElvoNex;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;
using GlobaleDefinitionen.WebService;

namespace Implementationen.WebService
{
    public class FilterkriterienProvider : IFilterkriterienProvider
    {
        /// <summary>
        /// These are the caller's parameters after _PruefeParameter, which may have reset NosFaehig
        /// from true to null on this same object.
        /// </summary>
        private KatalogArtikelListenSuchParameter _Suchparameter;
        /// <summary>
        /// This is BestNr with special characters removed, or empty when BestNr is null; it is
        /// never null once set. _SucheEan later strips an "EAN" prefix from it.
        /// </summary>
        private string _BestellnummerBereinigt;
        /// <summary>
        /// Each OR-building step assigns a new list, because the previous list is still referenced
        /// by the criterion that was already added.
        /// </summary>
        private List<Filterkriterium> _OrFilterListe;
        private List<Filterkriterium> _Filterkriterien;
        private string _Land;
        /// <summary>
        /// Holds the NosFaehig value as passed in, before _PruefeParameter clears a true value. The
        /// GLN step reads it from here.
        /// </summary>
        private bool? _NosFaehig;
        private readonly ILaenderKennzeichenKorrigierer _LaenderKennzeichenKorrigierer;

        public FilterkriterienProvider() : this(new LaenderKennzeichenKorrigierer())
        {
        }

        public FilterkriterienProvider(ILaenderKennzeichenKorrigierer laenderKennzeichenKorrigierer)
        {
            _LaenderKennzeichenKorrigierer = laenderKennzeichenKorrigierer;
        }

        /// <summary>
        /// The order matters. _PruefeParameter must run first because every later step reads
        /// _Suchparameter. The order number is cleaned before EAN detection, and the country is
        /// mapped before _FuegeLandEin. The last four steps check _Filterkriterien.Any(), so a
        /// search with only CountryId set passes validation but returns an empty list.
        /// </summary>
        public IList<Filterkriterium> ErstelleFilterAus(KatalogArtikelListenSuchParameter suchparameter)
        {
            _Filterkriterien = new List<Filterkriterium>();
            _PruefeParameter(suchparameter);
            _HoleBestellnummerOhneSonderzeichen();
            _HoleLandVomMapper();
            _ErstelleOrFilterListeDerEigenschaften();
            _ErstelleOrFilterListeDerGlns();
            _FuegeKatalogNrEin();
            _FuegeEanListeEin();
            _HoleLetzteArtikelAenderung();
            _HoleHandelsmarkenBez();
            _HoleSaisonbezeichnung();
            _HoleAusfuehrung();
            _FuegeLandEin();
            _FuegeFilterFuerEccVertragEin();
            _FuegeFilterFuerObdemexKundenVertragEin();
            _FuegeFilterFuerBteKatalogeEin();
            return _Filterkriterien;
        }

        private void _HoleLetzteArtikelAenderung()
        {
            if (!_Suchparameter.LetzteArtikelAenderung.HasValue)
            {
                return;
            }
            // This matches articles whose zast_wkat_editdat is on or after the given date.
            var filterkriterium = new Filterkriterium()
            {
                Filtertyp = Filtertyp.Tabellenfeld,
                Operator = Operator.GroesserGleich,
                Wert = _Suchparameter.LetzteArtikelAenderung,
                Tabellenfeld = "zast_wkat_editdat"
            };
            _Filterkriterien.Add(filterkriterium);
        }

        private void _HoleHandelsmarkenBez()
        {
            if (string.IsNullOrEmpty(_Suchparameter.HandelsmarkenBez))
            {
                return;
            }
            // This is a prefix match: "Nike" becomes the value "Nike%".
            var whereClause = _ErzeugeLikeFilter(_Suchparameter.HandelsmarkenBez, "zast_Marke", Filtertyp.Tabellenfeld);
            _Filterkriterien.Add(whereClause);
        }

        private void _HoleSaisonbezeichnung()
        {
            if (string.IsNullOrEmpty(_Suchparameter.Saisonbezeichnung))
            {
                return;
            }
            var whereClause = _ErzeugeLikeFilter(_Suchparameter.Saisonbezeichnung, "zast_katalogsaison", Filtertyp.Tabellenfeld);
            _Filterkriterien.Add(whereClause);
        }

        private void _HoleAusfuehrung()
        {
            if (string.IsNullOrEmpty(_Suchparameter.Ausfuehrung))
            {
                return;
            }
            // The same text is matched as a prefix against both the manufacturer field and the
            // supplier field. Both criteria are wrapped in one parent, which, unlike
            // _FuegeOrFilterListeInFilterkriterienEin, sets no Operator.
            var teilkriterien = new List<Filterkriterium>()
            {
                _ErzeugeLikeFilter(_Suchparameter.Ausfuehrung, "zast_herst_ausfuehrung", Filtertyp.HerstInfo),
                _ErzeugeLikeFilter(_Suchparameter.Ausfuehrung, "zast_lief_ausfuehrung", Filtertyp.HerstInfo)
            };
            _Filterkriterien.Add(new Filterkriterium() { FilterListe = teilkriterien, Filtertyp = Filtertyp.Tabellenfeld });
        }

        /// <summary>
        /// The empty check is required because MappeLand throws ArgumentNullException on empty
        /// input.
        /// </summary>
        private void _HoleLandVomMapper()
        {
            // A search without a country leaves _Land empty, so no country filter is added.
            _Land = string.IsNullOrEmpty(_Suchparameter.CountryId) ? string.Empty : _LaenderKennzeichenKorrigierer.MappeLand(_Suchparameter.CountryId);
        }

        private void _PruefeParameter(KatalogArtikelListenSuchParameter suchparameter)
        {
            if (suchparameter == null)
            {
                throw new ArgumentNullException(nameof(suchparameter));
            }
            // Validation rejects parameters where none of the search fields is set. The customer
            // flags and NurHerstellerSuche do not count as a filter.
            if (_FilterNichtGesetzt(suchparameter))
            {
                throw new ArgumentException("Kein Filter gesetzt!");
            }
            _NosFaehig = suchparameter.NosFaehig;
            // When NosFaehig is true, it is set to null on the passed object, so
            // _ErweitereFilterUm skips the zast_nos_faehig filter. A value of false is kept and
            // becomes an equality filter. The GLN step still sees the original value through
            // _NosFaehig.
            if (suchparameter.NosFaehig == true) 
            {
                suchparameter.NosFaehig = null;
            }
            _Suchparameter = suchparameter;
        }

        private void _HoleBestellnummerOhneSonderzeichen()
        {
            _BestellnummerBereinigt = _BereinigeBestNr(_Suchparameter.BestNr);
        }

        /// <summary>
        /// Collects the order-number or EAN criteria, Fedas, JzKz, Warengruppe, NosFaehig, Modell
        /// and the date-window criteria into one list. That list is added as a single nested
        /// criterion, and only if it is not empty.
        /// </summary>
        private void _ErstelleOrFilterListeDerEigenschaften()
        {
            _OrFilterListe = new List<Filterkriterium>();
            _ErstelleSuchfelderFuerEanOderBestellnummer();
            _ErweitereFilterUm(_Suchparameter.Fedas, "zast_fedas", Filtertyp.Tabellenfeld);
            _ErweitereFilterUm(_Suchparameter.JzKz, "zast_katalogsaison", Filtertyp.Tabellenfeld);
            _ErweitereFilterUm(_Suchparameter.Warengruppe, "zast_eas", Filtertyp.Tabellenfeld);
            _ErweitereFilterUm(_Suchparameter.NosFaehig, "zast_nos_faehig", Filtertyp.Tabellenfeld);
            _ErweitereFilterUm(_Suchparameter.Modell, "zast_modell", Filtertyp.Tabellenfeld);
            _ErweitereFilterUmLiefertermin();
            _ErweitereFilterUmBestellbarkeit();
            _ErgaenzeOrFilterListeUndFuegeInFilterkriterienEin();
        }

        private void _ErweitereFilterUmLiefertermin()
        {
            // The two criteria require zast_lieferbar_von_date <= Liefertermin and
            // zast_lieferbar_bis_date >= Liefertermin.
            if (!_Suchparameter.Liefertermin.HasValue)
            {
                return;
            }
            _OrFilterListe.Add(_ErzeugeFilter(_Suchparameter.Liefertermin, "zast_lieferbar_von_date", Filtertyp.Tabellenfeld, Operator.KleinerGleich));
            _OrFilterListe.Add(_ErzeugeFilter(_Suchparameter.Liefertermin, "zast_lieferbar_bis_date", Filtertyp.Tabellenfeld, Operator.GroesserGleich));
        }
        
        private void _ErweitereFilterUmBestellbarkeit()
        {
            // These criteria are gated on Liefertermin, like the delivery window. They compare
            // today's date, not Liefertermin, against the order window.
            if (!_Suchparameter.Liefertermin.HasValue)
            {
                return;
            }
            _OrFilterListe.Add(_ErzeugeFilter(DateTime.Today.Date, "zast_bestellbar_von_date", Filtertyp.Tabellenfeld, Operator.KleinerGleich));
            _OrFilterListe.Add(_ErzeugeFilter(DateTime.Today.Date, "zast_bestellbar_bis_date", Filtertyp.Tabellenfeld, Operator.GroesserGleich));
        }

        private void _ErstelleSuchfelderFuerEanOderBestellnummer()
        {
            if (_IstDasEineEanNummer())
            {
                _SucheEan();
            }
            else
            {
                _SucheBestellnummer();
            }
        }

        private bool _IstDasEineEanNummer()
        {
            // The check is case-insensitive: "ean4001" and "EAN4001" both qualify. A value shorter
            // than three characters, including an empty one, returns false without calling
            // Substring.
            return _BestellnummerBereinigt.Length >= 3 && _BestellnummerBereinigt.Substring(0, 3).ToUpper() == "EAN";
        }

        private void _SucheBestellnummer()
        {
            // Both cleaned-number fields receive the cleaned value, but zast_selviro_artnr
            // receives the raw BestNr. None of the three field names is in the comparison set, so
            // all three become LIKE prefix filters.
            if (string.IsNullOrEmpty(_BestellnummerBereinigt))
            {
                return;
            }
            var teilkriterien = new List<Filterkriterium>()
            {
                _Filterkriterium(_BestellnummerBereinigt, "zast_lief_bestellnr_bereinigt", Filtertyp.HerstInfo),
                _Filterkriterium(_BestellnummerBereinigt, "zast_herst_bestellnr_bereinigt", Filtertyp.HerstInfo),
                _Filterkriterium(_Suchparameter.BestNr, "zast_selviro_artnr", Filtertyp.HerstInfo)
            };
            _OrFilterListe.Add(new Filterkriterium() { FilterListe = teilkriterien, Filtertyp = Filtertyp.Tabellenfeld });
        }

        private void _SucheEan()
        {
            // The "EAN" prefix is removed and EntferneFuehrendeNullen is applied to the rest.
            // zast_ean is in the comparison set, so an equality filter follows. If nothing
            // remains, _ErweitereFilterUm adds no filter.
            _BestellnummerBereinigt = _EntferneEanString(_BestellnummerBereinigt);
            _ErweitereFilterUm(_BestellnummerBereinigt, "zast_ean", Filtertyp.Tabellenfeld);
        }

        private void _ErstelleOrFilterListeDerGlns()
        {
            _OrFilterListe = new List<Filterkriterium>();
            _ErweitereFilterUm(_Suchparameter.LiefHerstGln, "zast_lief_gln", Filtertyp.HerstInfo);
            // The supplier GLN is always matched. The manufacturer GLN is added only when
            // NurHerstellerSuche is false and the original NosFaehig was not true.
            if (!_Suchparameter.NurHerstellerSuche && _EsWirdNichtNachNosFaehigenArtikelnGesucht())
            {
                _ErweitereFilterUm(_Suchparameter.LiefHerstGln, "zast_herst_gln", Filtertyp.HerstInfo);
            }
            _ErgaenzeOrFilterListeUndFuegeInFilterkriterienEin();
        }

        private bool _EsWirdNichtNachNosFaehigenArtikelnGesucht()
        {
            // This reads _NosFaehig rather than _Suchparameter.NosFaehig, because the latter has
            // already been reset to null when it was true.
            return !_NosFaehig.HasValue || !_NosFaehig.Value;
        }

        /// <summary>
        /// Null values, empty strings and an int of 0 are treated as unset and add nothing; for
        /// example, JzKz = 0 is ignored. A bool? of false is neither null nor one of these types,
        /// so it is added.
        /// </summary>
        private void _ErweitereFilterUm<T>(T suchparameter, string suchfeld, Filtertyp typ)
        {
            if (suchparameter == null)
            {
                return;
            }
            if (typeof(T) == typeof(string) && String.IsNullOrEmpty(suchparameter.ToString()))
            {
                return;
            }
            if (typeof(T) == typeof(int) && Convert.ToInt32(suchparameter) == 0)
            {
                return;
            }
            _OrFilterListe.Add(_Filterkriterium(suchparameter, suchfeld, typ));
        }

        private void _ErgaenzeOrFilterListeUndFuegeInFilterkriterienEin()
        {
            if (_OrFilterListe.Count <= 0)
            {
                return;
            }
            _FuegeOrFilterListeInFilterkriterienEin();
        }

        /// <summary>
        /// Both parameters can apply at once, giving a prefix LIKE and an exact equality filter on
        /// the same field.
        /// </summary>
        private void _FuegeKatalogNrEin()
        {
            if (!string.IsNullOrEmpty(_Suchparameter.Katalog))
            {
                _Filterkriterien.Add(_ErzeugeLikeFilter(_Suchparameter.Katalog, "zast_katalognr", Filtertyp.Tabellenfeld));
            }
            if (!string.IsNullOrEmpty(_Suchparameter.KatalogExact))
            {
                _Filterkriterien.Add(_ErzeugeFilter(_Suchparameter.KatalogExact, "zast_katalognr", Filtertyp.Tabellenfeld, Operator.Gleich));
            }
        }

        private void _FuegeLandEin()
        {
            // No country filter is added when nothing else was filtered, or when the mapped
            // country is blank.
            if (!_Filterkriterien.Any() || string.IsNullOrWhiteSpace(_Land))
            {
                return;
            }
            Filterkriterium zast_land;
            var filter = new Filterkriterium()
            {
                FilterListe = new List<Filterkriterium>(),
                Filtertyp = Filtertyp.Tabellenfeld
            };
            // Every country variant requires zast_ist_Verbandskatalog = 1 alongside the country
            // rule, inside one nested criterion.
            filter.FilterListe.Add(new Filterkriterium
            {
                Filtertyp = Filtertyp.Tabellenfeld,
                Operator = Operator.Gleich,
                Wert = 1,
                Tabellenfeld = "zast_ist_Verbandskatalog"
            });
            // Equals is ordinal and case-sensitive, so "at" takes the final equality branch. For
            // example, CountryId "A" maps to "AT", giving the value "'EU', 'AT'" with SelectIn.
            if (_Land.Equals("AT") || _Land.Equals("DE"))
            {
                zast_land = new Filterkriterium
                {
                    Filtertyp = Filtertyp.HerstInfo,
                    Operator = Operator.SelectIn,
                    Wert = $"'EU', '{_Land}'",
                    Tabellenfeld = "zast_land"
                };
                filter.FilterListe.Add(zast_land);
                _Filterkriterien.Add(filter);
                return;
            }
            if (_Land.Equals("NL") || _Land.Equals("NLD"))
            {
                zast_land = new Filterkriterium
                {
                    Filtertyp = Filtertyp.HerstInfo,
                    Operator = Operator.SelectIn,
                    Wert = $"'DE', '{_Land}'",
                    Tabellenfeld = "zast_land"
                };
                filter.FilterListe.Add(zast_land);
                _Filterkriterien.Add(filter);
                return;
            }
            if (_Land.Equals("CH"))
            {
                zast_land = new Filterkriterium
                {
                    Filtertyp = Filtertyp.HerstInfo,
                    Operator = Operator.Gleich,
                    Wert = _Land,
                    Tabellenfeld = "zast_land"
                };
                filter.FilterListe.Add(zast_land);
                _Filterkriterien.Add(filter);
                return;
            }

            if (_Land.Equals("BE"))
            {
                zast_land = new Filterkriterium
                {
                    Filtertyp = Filtertyp.HerstInfo,
                    Operator = Operator.SelectIn,
                    Wert = $"'DE', 'NL', '{_Land}'",
                    Tabellenfeld = "zast_land"
                };
                filter.FilterListe.Add(zast_land);
                _Filterkriterien.Add(filter);
                return;
            }
            // Any other code, including "FR" mapped from "F", becomes a plain equality on
            // zast_land.
            zast_land = new Filterkriterium
            {
                Filtertyp = Filtertyp.HerstInfo,
                Operator = Operator.Gleich,
                Wert = _Land,
                Tabellenfeld = "zast_land"
            };           
            filter.FilterListe.Add(zast_land);
            _Filterkriterien.Add(filter);
        }
        private void _FuegeEanListeEin()
        {
            if (_Suchparameter.Eanliste == null || !_Suchparameter.Eanliste.Any())
            {
                return;
            }
            // If every entry is dropped as invalid, the joined string is empty and no filter is
            // added.
            var eans = _ErstelleKommaSeparierteListeDerEans();
            if (string.IsNullOrEmpty(eans))
            {
                return;
            }
            var filter = new Filterkriterium
            {
                Filtertyp = Filtertyp.Tabellenfeld,
                Operator = Operator.SelectIn,
                Tabellenfeld = "zast_ean",
                Wert = eans
            };
            _Filterkriterien.Add(filter);
        }

        private void _FuegeFilterFuerEccVertragEin()
        {
            // When the customer has no ECC contract, articles with zast_ecc = true are excluded by
            // requiring false. This step is skipped when no other criterion exists.
            if (!_Filterkriterien.Any() || _Suchparameter.KundeHatEccVertrag)
            {
                return;
            }
            LogSchreiber.SchreibeLogEintrag(LogLevel.Debug, $"Kunde {_Suchparameter.KundenNr} hat keinen Ecc-Vertrag.", "", "IPOS", null);
            _Filterkriterien.Add(_ErzeugeFilter(false, "zast_ecc", Filtertyp.Tabellenfeld, Operator.Gleich));
        }

        private void _FuegeFilterFuerBteKatalogeEin()
        {
            // When the customer does not use BTE, articles with zast_herkunft equal to 1 are
            // excluded.
            if (!_Filterkriterien.Any() || _Suchparameter.KundeNutztBte)
            {
                return;
            }
            LogSchreiber.SchreibeLogEintrag(LogLevel.Debug, $"Kunde {_Suchparameter.KundenNr} nutzt nicht BTE.", "", "IPOS", null);
            _Filterkriterien.Add(_ErzeugeFilter(1, "zast_herkunft", Filtertyp.Tabellenfeld, Operator.Ungleich));
        }

        private void _FuegeFilterFuerObdemexKundenVertragEin()
        {
            // When the customer is not an Obdemex member, only articles with zast_IstObdemex =
            // false remain.
            if (!_Filterkriterien.Any() || _Suchparameter.KundeIstObdemex)
            {
                return;
            }
            LogSchreiber.SchreibeLogEintrag(LogLevel.Debug, $"Kunde {_Suchparameter.KundenNr} ist kein Obdemex-Mitglied.", "", "IPOS", null);
            _Filterkriterien.Add(_ErzeugeFilter(false, "zast_IstObdemex", Filtertyp.Tabellenfeld, Operator.Gleich));
        }

        private string _ErstelleKommaSeparierteListeDerEans()
        {
            // Entries containing ";" or "-" are dropped rather than cleaned. Each remaining entry
            // is quoted, with inner single quotes doubled: a'b becomes 'a''b'. The results are
            // joined with commas for SelectIn.
            var eanListe = _Suchparameter.Eanliste.Where(x => !x.Contains(";") && !x.Contains("-")).ToList();
            var eansMitAnfuehrungszeichen = eanListe.Select(z => "'" + _BereinigeEan(z).Replace("'", "''") + "'").ToList();
            return string.Join(",", eansMitAnfuehrungszeichen);
        }

        private string _BereinigeEan(string ean)
        {
            ean = ean.Replace(";", "");
            ean = ean.Replace("-", "");
            // Surrounding whitespace is trimmed before the EntferneFuehrendeNullen extension is
            // applied.
            return ean.Trim().EntferneFuehrendeNullen();
        }

        private void _FuegeOrFilterListeInFilterkriterienEin()
        {
            // The parent stores a reference to the current _OrFilterListe instance rather than a
            // copy. This is why each OR step starts with a new list.
            _Filterkriterien.Add(new Filterkriterium() { Filtertyp = Filtertyp.Tabellenfeld, Operator = Operator.Gleich, FilterListe = _OrFilterListe });
        }

        private string _BereinigeBestNr(string bestNr)
        {
            if (bestNr == null)
            {
                return string.Empty;
            }
            var sonderzeichen = BestellnummerSonderzeichen.Zeichen;
            // Each character in BestellnummerSonderzeichen.Zeichen is removed in turn, and each
            // removal works on the result of the previous one.
            return sonderzeichen.Aggregate(bestNr, (nummer, zeichen) => nummer.Replace(zeichen.ToString(CultureInfo.InvariantCulture), string.Empty));
        }

        private string _EntferneEanString(string bestNr)
        {
            // This needs at least three characters, which _IstDasEineEanNummer has already ensured
            // on the only call path.
            if (bestNr.Substring(0, 3).ToUpper() == "EAN")
            {
                bestNr = bestNr.Substring(3).EntferneFuehrendeNullen();
            }
            return bestNr;
        }
        
        private Filterkriterium _Filterkriterium(object wert, string tabellenfeld, Filtertyp typ)
        {
            // Only these six fields get an equality filter. Every other field gets a prefix LIKE;
            // for example, Fedas "12" becomes "12%".
            var istVergleichsfilter = tabellenfeld == "zast_katalogsaison" || tabellenfeld == "zast_ean" || tabellenfeld == "zast_land" || tabellenfeld == "zast_lief_gln" || tabellenfeld == "zast_herst_gln" || tabellenfeld == "zast_nos_faehig";
            if (!istVergleichsfilter)
            {
                return _ErzeugeLikeFilter(wert, tabellenfeld, typ);
            }
            return _ErzeugeVergleichsfilter(wert, tabellenfeld, typ);
        }

        private Filterkriterium _ErzeugeLikeFilter(object wert, string tabellenfeld, Filtertyp typ)
        {
            // Wert is always a string ending in "%". A null wert yields just "%", because string
            // concatenation treats null as empty.
            return new Filterkriterium() { Filtertyp = typ, Operator = Operator.Like, Wert = wert + "%", Tabellenfeld = tabellenfeld };
        }

        private Filterkriterium _ErzeugeVergleichsfilter(object wert, string tabellenfeld, Filtertyp typ)
        {
            return new Filterkriterium() { Filtertyp = typ, Operator = Operator.Gleich, Wert = wert, Tabellenfeld = tabellenfeld };
        }

        private Filterkriterium _ErzeugeFilter(object wert, string tabellenfeld, Filtertyp typ, string op)
        {
            return new Filterkriterium() { Filtertyp = typ, Operator = op, Wert = wert, Tabellenfeld = tabellenfeld };
        }

        /// <summary>
        /// Every listed field must be empty for this to return true. JzKz = 0 and an EAN list that
        /// is null or empty count as unset.
        /// </summary>
        private bool _FilterNichtGesetzt(KatalogArtikelListenSuchParameter suchparameter)
        {
            return string.IsNullOrEmpty(suchparameter.BestNr) && string.IsNullOrEmpty(suchparameter.Fedas) && string.IsNullOrEmpty(suchparameter.Katalog)
                   && string.IsNullOrEmpty(suchparameter.LiefHerstGln) && string.IsNullOrEmpty(suchparameter.KatalogExact) && string.IsNullOrEmpty(suchparameter.Ausfuehrung) && string.IsNullOrEmpty(suchparameter.Warengruppe) 
                   && string.IsNullOrEmpty(suchparameter.Modell) && string.IsNullOrEmpty(suchparameter.CountryId) && !suchparameter.Liefertermin.HasValue
                   && !suchparameter.NosFaehig.HasValue && suchparameter.JzKz == 0 && (suchparameter.Eanliste == null || !suchparameter.Eanliste.Any()) 
                   && string.IsNullOrEmpty(suchparameter.HandelsmarkenBez) && string.IsNullOrEmpty(suchparameter.Saisonbezeichnung) && !suchparameter.LetzteArtikelAenderung.HasValue;
        }
    }
    /// <summary>
    /// Maps three-letter and one-letter codes to two-letter codes; for example, "DEU" and "D" give
    /// "DE". Unknown codes are returned unchanged ("CH" stays "CH"). Matching is case-sensitive, so
    /// "deu" is returned as is. Empty input throws ArgumentNullException without a parameter name.
    /// </summary>
    public class LaenderKennzeichenKorrigierer : ILaenderKennzeichenKorrigierer
    {
        public string MappeLand(string land)
        {
            if (string.IsNullOrEmpty(land))
            {
                throw new ArgumentNullException();
            }
            switch (land)
            {
                case "DEU":
                case "D":
                    return "DE";
                case "NLD":
                    return "NL";
                case "BEL":
                case "B":
                    return "BE";
                case "AUT":
                case "A":
                    return "AT";
                case "F":
                    return "FR";
                default:
                    return land;
            }
        }
    }
}
