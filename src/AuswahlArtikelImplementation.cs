/*
 * Runs catalog article searches: filter criteria and sort order come from providers, the article
 * service returns the raw records, and the creator converts each record into an AuswahlArtikel.
 * Records that belong to an EK set are removed unless the customer's branch has a matching set
 * entry in the Wesk service. The per-search flag _KeineDoppletenArtikel is stored on the instance
 * in _ErmittleArtikelListe and read later in _KopiereZastListeInAuswahlArtikelListe, so within one
 * call these two steps must run in that order.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Linq;
using ElvoNex;
using ElvoNex.Implementationen.WebService;
using GlobaleDefinitionen;
using GlobaleDefinitionen.WebService;

namespace Implementationen.WebService
{
    public class AuswahlArtikelImplementation : IAuswahlArtikelImplementation
    {
        private readonly ISortierungsProvider _SortierungsProvider;
        private readonly IFilterkriterienProvider _FilterkriterienProvider;
        private readonly IZastService _ZastService;
		private readonly IWeskService _WeskService;
        private readonly IBildPfadErsteller _PfadErsteller;
        private readonly IAuswahlArtikelErsteller _AuswahlArtikelErsteller;
        /// <summary>
        /// Set from the search parameters at the start of each search and read when the result is
        /// copied; it carries state from one step of a call to the next.
        /// </summary>
        private bool _KeineDoppletenArtikel;

        /// <summary>
        /// Passes null for the creator so that the main constructor builds one around the same path
        /// creator.
        /// </summary>
        public AuswahlArtikelImplementation()
			: this(new SortierungsProvider(), new FilterkriterienProvider(), new ZastImplementation(), new WeskImplementation(), new BildPfadErsteller(), null)
        {
        }

        public AuswahlArtikelImplementation(ISortierungsProvider sortierungsProvider,
            IFilterkriterienProvider filterkriterienProvider,
			IZastService zastService,
			IWeskService weskService,
            IBildPfadErsteller bildPfadErsteller,
            IAuswahlArtikelErsteller auswahlArtikelErsteller)
        {
            _PfadErsteller = bildPfadErsteller;
            _SortierungsProvider = sortierungsProvider;
            _FilterkriterienProvider = filterkriterienProvider;
            _ZastService = zastService;
            _WeskService = weskService;
            // The default creator receives this same path creator instance, so it sees the base
            // path set here.
            _PfadErsteller.Basispfad = ConfigurationManager.AppSettings["BildpfadBasis"];
            _AuswahlArtikelErsteller = auswahlArtikelErsteller ?? new AuswahlArtikelErsteller(_PfadErsteller);
        }

        #region IAuswahlArtikelImplementation Member

        /// <summary>
        /// Both public search methods differ only in the nurMemTab flag, which selects the service
        /// query that is used.
        /// </summary>
        public AuswahlArtikel[] HoleAlleFuer(KatalogArtikelListenSuchParameter suchparameter, string sortierung)
        {
            var artikelListe = _ErmittleArtikelListe(suchparameter, sortierung, false);
            return _KopiereZastListeInAuswahlArtikelListe(artikelListe, suchparameter.CountryId);
        }

        public AuswahlArtikel[] HoleAlleFuerNurMemTab(KatalogArtikelListenSuchParameter suchparameter,
            string sortierung)
        {
            var artikelListe = _ErmittleArtikelListe(suchparameter, sortierung, true);
            return _KopiereZastListeInAuswahlArtikelListe(artikelListe, suchparameter.CountryId);
        }

        public KatalogArtikelSchluessel[] HoleGeaenderteKatalogArtikel(string abdatum)
        {
            try
            {
                // Any exception is logged and an empty array is returned, so callers see a failure
                // the same way as no changes.
                return _ZastService.HoleGeaenderteKatalogArtikel(abdatum);
            }
            catch (Exception ex)
            {
                LogSchreiber.SchreibeException(LogLevel.Error, ex, "---", "IPOS");
            }

            return new KatalogArtikelSchluessel[0];
        }

		#endregion

        private IList<GlobaleDefinitionen.Zast> _ErmittleArtikelListe(KatalogArtikelListenSuchParameter suchparameter,
            string sortierung, bool nurMemTab)
        {
            _KeineDoppletenArtikel = suchparameter.KeineDoppletenArtikel;

            var filter = _ErmittleFilterkriterien(suchparameter);
            var orderby = _ErmittleOrderByStatement(sortierung);
			var zastliste = _ErmittleArtikelListeAusDemZentralenArtikelstamm(filter, orderby, suchparameter.KundenGln, nurMemTab, suchparameter.KundenLieferantenErgaenzungNutzen, suchparameter.KundenNr);

			// EK-set filtering runs only if at least one record has a set number; the cast
			// requires the service to have returned a List<Zast>, because RemoveAll then changes
			// that list in place.
			if (zastliste.Any(x => !string.IsNullOrEmpty(x.zast_ek_set_nr)))
				_FiltereEkSetsAusListe((List<GlobaleDefinitionen.Zast>)zastliste, suchparameter.KundenIln);
			return zastliste;
        }

		private void _FiltereEkSetsAusListe(List<GlobaleDefinitionen.Zast> artikelliste, string filialGln)
		{
			var weskListe = _HoleEkSets(artikelliste, filialGln);
			// Removes records whose non-empty set number matches no returned Wesk entry; records
			// without a set number always stay. Example: records with sets S1, S2 and none, with
			// only S1 returned, lose the S2 record.
			artikelliste.RemoveAll(x => weskListe.All(y => y.wesk_ekset != x.zast_ek_set_nr) && !string.IsNullOrEmpty(x.zast_ek_set_nr));
		}

		private IList<Wesk> _HoleEkSets(List<GlobaleDefinitionen.Zast> zastListe, string filialGln)
		{
			// The first criterion limits Wesk to the given branch GLN; each set article then adds
			// a nested Oder group holding its set number and supplier GLN. Duplicate set numbers
			// produce duplicate groups.
			var filterliste = new List<Filterkriterium>
						{
							new Filterkriterium {Filtertyp = Filtertyp.Feld, Operator = Operator.Gleich, Wert = filialGln, Tabellenfeld = "wesk_gln_filiale"}
						};
			foreach (var zast in zastListe.Where(x => !string.IsNullOrEmpty(x.zast_ek_set_nr)))
			{
				var oder = new Filterkriterium { FilterListe = _ErzeugeOrFilterZeile(zast), Filtertyp = Filtertyp.Oder };
				filterliste.Add(new Filterkriterium { FilterListe = new List<Filterkriterium> { oder }, Filtertyp = Filtertyp.Oder });
			}

			return _WeskService.HoleAlleFuerFilter(new ServerParameter(), filterliste);
		}

	    private static List<Filterkriterium> _ErzeugeOrFilterZeile(GlobaleDefinitionen.Zast zast)
	    {
		    return new List<Filterkriterium>
		           {
			           new Filterkriterium
			           {
				           Filtertyp = Filtertyp.Feld,
				           Operator = Operator.Gleich,
				           Wert = zast.zast_ek_set_nr,
				           Tabellenfeld = "wesk_ekset zweite"
			           },
			           new Filterkriterium
			           {
				           Filtertyp = Filtertyp.Oder, Operator = Operator.Gleich,
				           Wert = zast.zast_lief_gln,
				           Tabellenfeld = "wesk_gln_lieferant zweite"
			           }
		           };
	    }

	    private IList<Filterkriterium> _ErmittleFilterkriterien(KatalogArtikelListenSuchParameter suchparameter)
        {
            return _FilterkriterienProvider.ErstelleFilterAus(suchparameter);
        }

        private string _ErmittleOrderByStatement(string sortierung)
        {
            return _SortierungsProvider.ErstelleSortierungAus(sortierung);
        }

        private IList<GlobaleDefinitionen.Zast> _ErmittleArtikelListeAusDemZentralenArtikelstamm(
            IList<Filterkriterium> filter, string orderby, string kundenGln, bool nurMemTab, bool kundenLieferantenErgaenzungNutzen, string kundenNr)
        {
            // The maximum result count is passed on as the raw config string.
            string maxItems = _HoleMaxErgebnismengeAusDerConfig();

	        IList<GlobaleDefinitionen.Zast> zastliste;
			// An empty or null customer number becomes 0; any other value is parsed with
			// Convert.ToInt32, which throws for non-numeric text.
			var kundennrInt = string.IsNullOrEmpty(kundenNr) ? 0 : Convert.ToInt32(kundenNr);
			if (nurMemTab)
                zastliste = _ZastService.HoleDatenFuerAuswahlArtikelNurMemTab(filter, orderby, maxItems, kundenGln, kundenLieferantenErgaenzungNutzen, kundennrInt);
            else
                zastliste = _ZastService.HoleDatenFuerAuswahlArtikel(filter, orderby, maxItems, kundenGln, kundenLieferantenErgaenzungNutzen, kundennrInt);

            LogSchreiber.SchreibeLogEintrag(LogLevel.Info, "Ergebnis aus Zast liegt vor " + (zastliste == null ? " Liste ist leer" : zastliste.Count().ToString(CultureInfo.InvariantCulture)), "Dev", "Profiler");
            return zastliste;
        }

        private string _HoleMaxErgebnismengeAusDerConfig()
        {
            return ConfigurationManager.AppSettings["MaxErgebnismenge"];
        }

        private AuswahlArtikel[] _KopiereZastListeInAuswahlArtikelListe(IList<GlobaleDefinitionen.Zast> liste, string land)
        {
            IList<GlobaleDefinitionen.Zast> mergedLists = liste;
            if (_KeineDoppletenArtikel)
            {
                // Keeps the first record for each zast_key_wart in list order. Example: keys 7, 7,
                // 9 give two articles, the first 7 and the 9.
                mergedLists = liste.GroupBy(x => x.zast_key_wart)
                                   .Select(y => y.First()).ToList();
            }

            AuswahlArtikel[] retliste = new AuswahlArtikel[mergedLists.Count];

            for (int i = 0; i < mergedLists.Count; i++)
            {
                retliste[i] = _FuelleEinenAuswahlArtikel(mergedLists[i], land);
            }

            return retliste;
        }

        private AuswahlArtikel _FuelleEinenAuswahlArtikel(GlobaleDefinitionen.Zast zast, string land)
        {
            // A record whose country is 'EU' takes the requested country, compared
            // case-sensitively; this changes the record object itself before it is converted.
            if (!string.IsNullOrEmpty(land)
                && !string.IsNullOrEmpty(zast.zast_land)
                && zast.zast_land.Equals("EU"))
            {
                zast.zast_land = land;
            }

            return _AuswahlArtikelErsteller.FuelleEinenAuswahlArtikel(zast);
        }
    }
}
