/*
 * Gathers every record a converter needs for one catalog and article key pair into a single
 * UmsetzerDaten object, querying ten injected data services with equality filters.
 * HoleUmsetzerDaten runs private loaders in a fixed order, because later loaders read values that
 * earlier ones stored: the catalog's GLN selects the group, the catalog article's waka_key_wart
 * selects the web article, sizes, assortments and manual properties, and the web article selects
 * the long text. A missing catalog or catalog article aborts with an exception. A missing optional
 * record leaves null, an empty string or the previous value. Small helper methods build the filter
 * lists, and every criterion is a Startfilter with Operator.Gleich.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ElvoNex.Implementationen.Edifact;
using ElvoNex.Implementationen.WebService;
using GlobaleDefinitionen;
using GlobaleDefinitionen.WebService;

namespace Implementationen.WebService
{
    public class UmsetzerDatenBereitsteller : IUmsetzerDatenBereitsteller
    {
        /// <summary>
        /// Each service field is assigned once in the injecting constructor and is only read
        /// afterwards, so one instance keeps the same data sources for its lifetime.
        /// </summary>
        private readonly IWakaService _WakaImplementation;
        private readonly IWkatService _WkatImplementation;
        private readonly IWagrService _WagrImplementation;
        private readonly IWkprService _WkprImplementation;
        private readonly IWartService _WartImplementation;
        private readonly IWkskService _WkskImplementation;
        private readonly IWkspService _WkspImplementation;
        private readonly IWarmService _WarmImplementation;
        private readonly IWgrpService _WgrpImplementation;
        private readonly IWaobService _WaobImplementation;

        /// <summary>
        /// Creates a new concrete implementation of each service and passes them to the injecting
        /// constructor in the same parameter order.
        /// </summary>
        public UmsetzerDatenBereitsteller() : this(new WakaImplementation(), new WkatImplementation(),
            new WagrImplementation(), new WkprImplementation(), new WartImplementation(), new WkskImplementation(),
            new WkspImplementation(), new WarmImplementation(), new WgrpImplementation(), new WaobImplementation())
        {
        }

        /// <summary>
        /// Stores the arguments as given, with no null checks, so a null service only fails when
        /// the loader that uses it runs.
        /// </summary>
        public UmsetzerDatenBereitsteller(IWakaService wakaImplementation, IWkatService wkatImplementation,
            IWagrService wagrImplementation, IWkprService wkprImplementation, IWartService wartImplementation,
            IWkskService wkskImplementation, IWkspService wkspImplementation, IWarmService warmImplementation,
            IWgrpService wgrpImplementation, IWaobService waobImplementation)
        {
            _WakaImplementation = wakaImplementation;
            _WkatImplementation = wkatImplementation;
            _WagrImplementation = wagrImplementation;
            _WkprImplementation = wkprImplementation;
            _WartImplementation = wartImplementation;
            _WkskImplementation = wkskImplementation;
            _WkspImplementation = wkspImplementation;
            _WarmImplementation = warmImplementation;
            _WgrpImplementation = wgrpImplementation;
            _WaobImplementation = waobImplementation;
        }

        /// <summary>
        /// Fills umsetzerDaten in place instead of returning a new object. Assortments are appended
        /// to WsSortimentListe, so calling this twice with the same object adds the assortments a
        /// second time.
        /// </summary>
        public void HoleUmsetzerDaten(ServerParameter parameter, KatalogArtikelSchluessel schluessel,
            UmsetzerDaten umsetzerDaten)
        {
            // Must run first: the group lookup reads Wkat.wkat_gln, and a missing catalog stops
            // the whole load before any other query.
            _HoleWebKatalog(parameter, schluessel, umsetzerDaten);
            _UebernehmeExakteEigenschaftenAusGruppe(parameter, umsetzerDaten);
            // Must run before every loader that reads Waka.waka_key_wart, which are the web
            // article, sizes, assortments and manual-property loaders. The price loader uses only
            // the key pair, so it would work earlier.
            _HoleWebKatalogArtikel(parameter, schluessel, umsetzerDaten);
            _HoleWebArtikel(parameter, umsetzerDaten);
            _HoleGroessen(parameter, umsetzerDaten);
            _HolePreise(parameter, schluessel, umsetzerDaten);
            _HoleSortimente(parameter, schluessel, umsetzerDaten);
            _HoleEigenschaftenFuerManuelleArtikel(parameter, umsetzerDaten);
            // Runs last because it reads Wart.wart_selviro_artnr, which is set by _HoleWebArtikel.
            _HoleSelviroLangtexte(parameter, umsetzerDaten);
        }

        private void _HoleSelviroLangtexte(ServerParameter parameter, UmsetzerDaten umsetzerDaten)
        {
            // Only articles with a non-blank wart_selviro_artnr get a long description. Otherwise
            // Onlinebeschreibung keeps whatever value it already had.
            if (String.IsNullOrWhiteSpace(umsetzerDaten.Wart.wart_selviro_artnr))
                return;
            // Matches waob rows on the article's selviro number, compared for equality.
            var filterkriterien = _FilterkriterienFuerWaob(umsetzerDaten.Wart.wart_selviro_artnr);
            var waobListe = _WaobImplementation.HoleAlleFuerFilter(parameter, filterkriterien);
            if (waobListe == null || !waobListe.Any())
                return;
            // If several rows match, the text of the first returned row is used and the others are
            // ignored.
            umsetzerDaten.Onlinebeschreibung = waobListe.First().waob_text;
        }

        private void _HolePreise(ServerParameter parameter, KatalogArtikelSchluessel schluessel,
            UmsetzerDaten umsetzerDaten)
        {
            // Stores the service result unchecked, so WkprListe may be empty or null depending on
            // the service. Prices are filtered by catalog key and catalog-article key taken
            // straight from the key pair.
            umsetzerDaten.WkprListe =
                _WkprImplementation.HoleAlleFuerFilter(parameter,
                    _FilterkriterienFuerWkpr(schluessel.KatalogKey, schluessel.ArtikelKey));
        }

        private void _HoleGroessen(ServerParameter parameter, UmsetzerDaten umsetzerDaten)
        {
            // Sizes belong to the web article, so they are filtered by the Wart key taken from the
            // catalog article, not by the catalog-article key.
            umsetzerDaten.WagrListe =
                _WagrImplementation.HoleAlleFuerFilter(parameter,
                    _FilterkriterienFuerWagr(umsetzerDaten.Waka.waka_key_wart));
        }

        private void _HoleWebArtikel(ServerParameter parameter, UmsetzerDaten umsetzerDaten)
        {
            // Uses First rather than FirstOrDefault, so if the service returns an empty list, LINQ
            // throws InvalidOperationException instead of the explanatory exception used for the
            // catalog and catalog article.
            umsetzerDaten.Wart = _WartImplementation
                .HoleAlleFuerFilter(parameter, _FilterkriteriumFuerWart(umsetzerDaten.Waka.waka_key_wart)).First();
            // Runs only after a record was found, and passes the key read from that record, not
            // the one used in the filter.
            _WartImplementation.AktualisiereZugriffsdaten(parameter, umsetzerDaten.Wart.wart_key_wart);
        }

        private void _HoleWebKatalogArtikel(ServerParameter parameter, KatalogArtikelSchluessel schluessel,
            UmsetzerDaten umsetzerDaten)
        {
            // Both keys are filtered, so an article key that exists only in another catalog is
            // treated as missing.
            umsetzerDaten.Waka = _WakaImplementation
                .HoleAlleFuerFilter(parameter, _FilterkriterienFuerWaka(schluessel.KatalogKey, schluessel.ArtikelKey))
                .FirstOrDefault();
            if (umsetzerDaten.Waka == null)
            {
                // Example: ArtikelKey 17 and KatalogKey 4 give the message "Artikel 17 in Katalog
                // 4 nicht gefunden. ".
                throw new Exception(String.Format("Artikel {0} in Katalog {1} nicht gefunden. ", schluessel.ArtikelKey,
                    schluessel.KatalogKey));
            }
        }

        private void _HoleWebKatalog(ServerParameter parameter, KatalogArtikelSchluessel schluessel,
            UmsetzerDaten umsetzerDaten)
        {
            umsetzerDaten.Wkat = _WkatImplementation
                .HoleAlleFuerFilter(parameter, _FilterkriterienFuerWkat(schluessel.KatalogKey)).FirstOrDefault();
            if (umsetzerDaten.Wkat == null)
            {
                // Raised before any other lookup, so no other field of umsetzerDaten has been set
                // by this call when it fires.
                throw new Exception(String.Format("Katalog {0} nicht gefunden. ", schluessel.KatalogKey));
            }
        }

        private void _UebernehmeExakteEigenschaftenAusGruppe(ServerParameter parameter, UmsetzerDaten umsetzerDaten)
        {
            var gruppe = _WgrpImplementation
                .HoleAlleFuerFilter(parameter, _FilterkriterienFuerWgrp(umsetzerDaten.Wkat.wkat_gln))
                .FirstOrDefault();
            // No matching group yields String.Empty rather than null, and if several groups share
            // the GLN, the first one returned is used.
            umsetzerDaten.ExakteEigenschaften = gruppe == null ? String.Empty : gruppe.wgrp_exakte_eigenschaften;
        }

        private void _HoleSortimente(ServerParameter parameter, KatalogArtikelSchluessel schluessel,
            UmsetzerDaten umsetzerDaten)
        {
            var sortimente = _ErmitteleSortimente(parameter, schluessel, umsetzerDaten);
            // With no assortments, WsSortimentListe is left exactly as it was.
            if (sortimente == null || sortimente.Count == 0)
                return;
            _HolePositionenZuDenSortimenten(parameter, umsetzerDaten, sortimente);
        }

        private ObservableCollection<Wksk> _ErmitteleSortimente(ServerParameter parameter,
            KatalogArtikelSchluessel schluessel, UmsetzerDaten umsetzerDaten)
        {
            // The article key from the key pair is compared with wksk_key_waka, and the catalog
            // article's Wart key is compared with wksk_key_wart.
            return
                _WkskImplementation.HoleAlleFuerFilter(parameter,
                    _FilterkriterienFuerWksk(schluessel.KatalogKey, umsetzerDaten.Waka.waka_key_wart,
                        schluessel.ArtikelKey));
        }

        private void _HolePositionenZuDenSortimenten(ServerParameter parameter, UmsetzerDaten umsetzerDaten,
            IEnumerable<Wksk> sortimente)
        {
            // Issues one position query per assortment, so the number of service calls grows with
            // the number of assortments.
            foreach (Wksk wksk in sortimente)
            {
                var positionenDesSortiments = _WkspImplementation
                        .HoleAlleFuerFilter(parameter, _FilterkriterienFuerWksp(wksk.wksk_key_wksk));
                // Pairs each assortment with its own positions, so consumers never have to match
                // positions to their assortment again.
                var wsSortiment = new WsSortiment
                {
                    Sortiment = wksk,
                    Positionen = positionenDesSortiments
                };
                umsetzerDaten.WsSortimentListe.Add(wsSortiment);
            }
        }

        private void _HoleEigenschaftenFuerManuelleArtikel(ServerParameter parameter, UmsetzerDaten umsetzerDaten)
        {
            // Warm stays null when the article has no manual-property record, and the first record
            // is used when there are several.
            umsetzerDaten.Warm = _WarmImplementation.HoleAlleFuerFilter(parameter,
                _FilterkriterienFuerWarm(umsetzerDaten.Waka.waka_key_wart)).FirstOrDefault();
        }

        private IList<Filterkriterium> _FilterkriterienFuerWgrp(string gln)
        {
            // Uses the generic helper with a member expression to name the field, while the other
            // helpers write the field name as a string. Both forms produce a Startfilter with
            // Operator.Gleich.
            return Filterkriterium.FilterkriterienFuer<Wgrp>(Filtertyp.Startfilter, Operator.Gleich,
                y => y.wgrp_gln, gln);
        }

        private IList<Filterkriterium> _FilterkriterienFuerWarm(int keyWart)
        {
            return Filterkriterium.FilterkriterienFuer<Warm>(Filtertyp.Startfilter, Operator.Gleich,
                x => x.warm_key_wart, keyWart);
        }

        private IList<Filterkriterium> _FilterkriterienFuerWksp(int keyWksk)
        {
            // Selects all position rows of one assortment by its key.
            return new List<Filterkriterium>
            {
                new Filterkriterium
                {
                    Filtertyp = Filtertyp.Startfilter,
                    Operator = Operator.Gleich,
                    Tabellenfeld = "wksp_key_wksk",
                    Wert = keyWksk
                }
            };
        }

        private IList<Filterkriterium> _FilterkriterienFuerWaob(string selviroArtnr)
        {
            return new List<Filterkriterium>
            {
                new Filterkriterium
                {
                    Filtertyp = Filtertyp.Startfilter,
                    Operator = Operator.Gleich,
                    Tabellenfeld = "waob_selviro_artnr",
                    Wert = selviroArtnr
                }
            };
        }

        /// <summary>
        /// All three criteria must match. The parameter named keyWaka receives the article key from
        /// the key pair.
        /// </summary>
        private IList<Filterkriterium> _FilterkriterienFuerWksk(int keyWkat, int keyWart, int keyWaka)
        {
            return new List<Filterkriterium>
            {
                new Filterkriterium
                {
                    Filtertyp = Filtertyp.Startfilter,
                    Tabellenfeld = "wksk_key_wkat",
                    Operator = Operator.Gleich,
                    Wert = keyWkat
                },
                new Filterkriterium
                {
                    Filtertyp = Filtertyp.Startfilter,
                    Tabellenfeld = "wksk_key_wart",
                    Operator = Operator.Gleich,
                    Wert = keyWart
                },
                new Filterkriterium
                {
                    Filtertyp = Filtertyp.Startfilter,
                    Tabellenfeld = "wksk_key_waka",
                    Operator = Operator.Gleich,
                    Wert = keyWaka
                }
            };
        }

        /// <summary>
        /// Selects the catalog by its primary key, so at most one row is expected, and the caller
        /// takes the first.
        /// </summary>
        private IList<Filterkriterium> _FilterkriterienFuerWkat(int keyWkat)
        {
            return new List<Filterkriterium>
            {
                new Filterkriterium
                {
                    Filtertyp = Filtertyp.Startfilter,
                    Operator = Operator.Gleich,
                    Tabellenfeld = "wkat_key_wkat",
                    Wert = keyWkat
                }
            };
        }

        private IList<Filterkriterium> _FilterkriterienFuerWagr(int keyWart)
        {
            return new List<Filterkriterium>
            {
                new Filterkriterium
                {
                    Filtertyp = Filtertyp.Startfilter,
                    Operator = Operator.Gleich,
                    Tabellenfeld = "wagr_key_wart",
                    Wert = keyWart
                }
            };
        }

        /// <summary>
        /// Both criteria apply together, which restricts the catalog article to the requested
        /// catalog.
        /// </summary>
        private IList<Filterkriterium> _FilterkriterienFuerWaka(int keyWkat, int keyWaka)
        {
            return new List<Filterkriterium>
            {
                new Filterkriterium
                {
                    Filtertyp = Filtertyp.Startfilter,
                    Operator = Operator.Gleich,
                    Tabellenfeld = "waka_key_wkat",
                    Wert = keyWkat
                },
                new Filterkriterium
                {
                    Filtertyp = Filtertyp.Startfilter,
                    Operator = Operator.Gleich,
                    Tabellenfeld = "waka_key_waka",
                    Wert = keyWaka
                }
            };
        }

        /// <summary>
        /// Uses the same two keys and the same pattern as the catalog-article filter, but against
        /// the price table's fields.
        /// </summary>
        private IList<Filterkriterium> _FilterkriterienFuerWkpr(int keyWkat, int keyWaka)
        {
            return new List<Filterkriterium>
            {
                new Filterkriterium
                {
                    Filtertyp = Filtertyp.Startfilter,
                    Operator = Operator.Gleich,
                    Tabellenfeld = "wkpr_key_wkat",
                    Wert = keyWkat
                },
                new Filterkriterium
                {
                    Filtertyp = Filtertyp.Startfilter,
                    Operator = Operator.Gleich,
                    Tabellenfeld = "wkpr_key_waka",
                    Wert = keyWaka
                }
            };
        }

        /// <summary>
        /// Selects the web article by its primary key, taken from Waka.waka_key_wart.
        /// </summary>
        private IList<Filterkriterium> _FilterkriteriumFuerWart(int keyWart)
        {
            return new List<Filterkriterium>
            {
                new Filterkriterium
                {
                    Filtertyp = Filtertyp.Startfilter,
                    Operator = Operator.Gleich,
                    Tabellenfeld = "wart_key_wart",
                    Wert = keyWart
                }
            };
        }

        /// <summary>
        /// Passes the call straight to the catalog-article service. It is independent of
        /// HoleUmsetzerDaten and neither reads nor fills any UmsetzerDaten.
        /// </summary>
        public IList<Waka> HoleDisplaykomponentenFuer(ServerParameter parameter, int keyWkat, int keyWaka)
        {
            return _WakaImplementation.HoleDisplaykomponentenFuer(parameter, keyWkat, keyWaka);
        }
    }
}
