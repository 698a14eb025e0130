/*
 * Builds complete catalogue articles for the web service. A search is first reduced to one article
 * key; the article's data is then loaded into an UmsetzerDaten. A fresh KatalogArtikel is passed
 * through six converters in a fixed order, each filling its own part from the same loaded data.
 * Any exception while building is logged and turns that article into null. HoleFuer replaces null
 * with an empty article, while HoleAlleFuer drops it and follows each display article with its
 * component articles.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using GlobaleDefinitionen;
using GlobaleDefinitionen.WebService;
using ElvoNex;

namespace Implementationen.WebService
{
	public class KatalogArtikelImplementation : IKatalogArtikelImplementation
	{
		private readonly IUmsetzer _PreiseUmsetzer;
		private readonly IUmsetzer _GroessenUmsetzer;
		private readonly IUmsetzer _SortimentUmsetzer;
		private readonly IUmsetzer _KatalogartikelUmsetzer;
	    private readonly IUmsetzer _EigenschaftenUmsetzer;
	    private readonly IUmsetzer _BildUmsetzer;
		private readonly IUmsetzerDatenBereitsteller _UmsetzerDatenBereitsteller;
		private readonly IKatalogArtikelKeyErmittlerAusAuswahlArtikel _ArtikelKeyErmittlerAusAuswahlArtikel;

		/// <summary>
		/// Wires the concrete implementations. Several parameters share the type IUmsetzer, so
		/// swapping two arguments still compiles but puts converters in the wrong roles. Note that
		/// the data provider is the fourth argument.
		/// </summary>
		public KatalogArtikelImplementation()
			: this(new UmsetzerPreise(), 
            new UmsetzerGroessen(), 
            new UmsetzerSortiment(), 
            new UmsetzerDatenBereitsteller(), 
            new UmsetzerKatalogartikel(), 
            new UmsetzerEigenschaften(), 
            new BildUmsetzer(), 
            new KatalogArtikelKeyErmittlerAusAuswahlArtikel())
		{
		}

		public KatalogArtikelImplementation(IUmsetzer preiseUmsetzer, 
            IUmsetzer groessenUmsetzer, 
            IUmsetzer sortimenteUmsetzer, 
            IUmsetzerDatenBereitsteller umsetzerDatenBereitsteller, 
            IUmsetzer katalogartikelUmsetzer, 
            IUmsetzer eigenschaftenUmsetzer, 
            IUmsetzer bildUmsetzer, 
            IKatalogArtikelKeyErmittlerAusAuswahlArtikel artikelKeyErmittlerAusAuswahlArtikel)
		{
			_PreiseUmsetzer = preiseUmsetzer;
			_GroessenUmsetzer = groessenUmsetzer;
			_SortimentUmsetzer = sortimenteUmsetzer;
		    _KatalogartikelUmsetzer = katalogartikelUmsetzer;
		    _EigenschaftenUmsetzer = eigenschaftenUmsetzer;
			_UmsetzerDatenBereitsteller = umsetzerDatenBereitsteller;
		    _BildUmsetzer = bildUmsetzer;
		    _ArtikelKeyErmittlerAusAuswahlArtikel = artikelKeyErmittlerAusAuswahlArtikel;
		}

		/// <summary>
		/// Never returns null. A search that yields no key, or an article whose build failed, both
		/// give a KatalogArtikel from its default constructor rather than the prefilled one made by
		/// _ErzeugenEinenNeuenKatalogArtikel.
		/// </summary>
		public KatalogArtikel HoleFuer(ServerParameter serverParameter, WsArtikelListenSuchParameter suchparameter, string sortierung)
		{
			var katalogArtikelSchluessel = _ArtikelKeyErmittlerAusAuswahlArtikel.HoleSchluesselFuer(suchparameter, sortierung);

			if (katalogArtikelSchluessel == null)
				return new KatalogArtikel();

			var katalogArtikel = HoleKatalogArtikel(serverParameter, katalogArtikelSchluessel);

			return katalogArtikel ?? new KatalogArtikel();
		}

		/// <summary>
		/// Output order follows schluesselliste, which must not be null because it is enumerated
		/// directly. Example: for keys [A, D], where D is a display article with components C1 and
		/// C2, the result is [A, D, C1, C2]. If A fails to build, the result is [D, C1, C2].
		/// </summary>
		public KatalogArtikel[] HoleAlleFuer(ServerParameter serverParameter, string kundenGln, string kundenNr, string lieferantenGln, string land, KatalogArtikelSchluessel[] schluesselliste)
		{
			var artikelliste = new List<KatalogArtikel>();

			foreach (var katalogArtikelSchluessel in schluesselliste)
			{
				_HoleKatalogArtikelUndFuegeInListeEin(serverParameter, katalogArtikelSchluessel, artikelliste);
			}

			return artikelliste.ToArray();
		}

		private void _HoleKatalogArtikelUndFuegeInListeEin(ServerParameter serverParameter, KatalogArtikelSchluessel katalogArtikelSchluessel, List<KatalogArtikel> artikelliste)
		{
			var artikel = HoleKatalogArtikel(serverParameter, katalogArtikelSchluessel);

			if(artikel != null)
				artikelliste.Add(artikel);

			// Components are fetched only for an article that was actually built. The components
			// themselves are added without checking whether they are display articles, so there is
			// no nesting.
			if(artikel != null && _IstDisplayartikel(artikel))
				_HoleDisplayKomponentenUndFuegeInListeEin(serverParameter, katalogArtikelSchluessel, artikelliste);
		}

		private bool _IstDisplayartikel(KatalogArtikel katalogArtikel)
		{
			// An article counts as a display article if any of its properties has the type mapped
			// to Artikeleigenschaft.Displayartikel. This relies on Eigenschaften being non-null,
			// which the factory below ensures before the converters run.
			var artikeleigenschaft = katalogArtikel.Eigenschaften.FirstOrDefault(x => x.Typ == KatalogArtikelEigenschaftstypen.Typ[Artikeleigenschaft.Displayartikel]);
			return artikeleigenschaft != null;
		}

		private void _HoleDisplayKomponentenUndFuegeInListeEin(ServerParameter serverParameter, KatalogArtikelSchluessel katalogArtikelSchluessel, List<KatalogArtikel> artikelliste)
		{
			// Components are looked up by the display article's catalogue key and article key.
			// Each returned row supplies waka_key_wkat and waka_key_waka for a new key.
			var displaykomponenten = _UmsetzerDatenBereitsteller.HoleDisplaykomponentenFuer(serverParameter, katalogArtikelSchluessel.KatalogKey, katalogArtikelSchluessel.ArtikelKey);

			// With no components, only the display article itself stays in the list.
			if(displaykomponenten == null || !displaykomponenten.Any())
				return;

		    var artikelSchluessel =
		        displaykomponenten.Select(
		                x => new KatalogArtikelSchluessel {KatalogKey = x.waka_key_wkat, ArtikelKey = x.waka_key_waka})
		            .ToArray();

			// Components whose build failed come back as null and are silently left out. Their
			// errors are already logged in _ErzeugeNeuenKatalogArtikelUndTrageDieWerteEin.
			artikelliste.AddRange(artikelSchluessel.Select(schluessel => HoleKatalogArtikel(serverParameter, schluessel)).Where(katalogArtikel => katalogArtikel != null));
		}

	    public KatalogArtikel HoleKatalogArtikel(ServerParameter serverParameter, KatalogArtikelSchluessel katalogArtikelSchluessel)
		{
		    return _ErzeugeNeuenKatalogArtikelUndTrageDieWerteEin(serverParameter, katalogArtikelSchluessel);
		}

		/// <summary>
		/// The try covers creation, loading and every converter. An exception in any step logs the
		/// error and discards the partly filled article, returning null instead.
		/// </summary>
		private KatalogArtikel _ErzeugeNeuenKatalogArtikelUndTrageDieWerteEin(ServerParameter serverParameter, KatalogArtikelSchluessel katalogArtikelSchluessel)
		{
            try
            {
				var katalogArtikel = _ErzeugenEinenNeuenKatalogArtikel();        
				var umsetzerdaten = _ErzeugeUmsetzerDatenUndLadeFuer(serverParameter, katalogArtikelSchluessel);

				_SetzeWerteImKatalogArtikel(katalogArtikel, umsetzerdaten);

				return katalogArtikel;
            }
            catch (Exception e)
            {
                var meldung = "Umsetzer Fehler: " + e.Message + " # " + e.StackTrace ?? "";
                LogSchreiber.SchreibeLogEintrag(LogLevel.Error, meldung, "ErzeugeKat.Art.", "IPOSWS", e);
            }

			return null;
		}

		/// <summary>
		/// Every converter gets the same article and the same loaded data, and they run in this
		/// fixed order, so reordering changes which one writes to the article first.
		/// </summary>
		private void _SetzeWerteImKatalogArtikel(KatalogArtikel katalogArtikel, UmsetzerDaten umsetzerdaten)
		{
			_KatalogartikelUmsetzer.SetzeWerteImKatalogArtikel(katalogArtikel, umsetzerdaten);
            _PreiseUmsetzer.SetzeWerteImKatalogArtikel(katalogArtikel, umsetzerdaten);
            _GroessenUmsetzer.SetzeWerteImKatalogArtikel(katalogArtikel, umsetzerdaten);
            _EigenschaftenUmsetzer.SetzeWerteImKatalogArtikel(katalogArtikel, umsetzerdaten);
			_SortimentUmsetzer.SetzeWerteImKatalogArtikel(katalogArtikel, umsetzerdaten);
			_BildUmsetzer.SetzeWerteImKatalogArtikel(katalogArtikel, umsetzerdaten);
		}

        /// <summary>
        /// The provider fills the passed object in place; it is not given the result as a return
        /// value.
        /// </summary>
        private UmsetzerDaten _ErzeugeUmsetzerDatenUndLadeFuer(ServerParameter serverParameter, KatalogArtikelSchluessel katalogArtikelSchluessel)
        {
            UmsetzerDaten umsetzerdaten = _ErzeugeEinenNeuenUmsetzerDaten();
            _UmsetzerDatenBereitsteller.HoleUmsetzerDaten(serverParameter, katalogArtikelSchluessel, umsetzerdaten);
            return umsetzerdaten;
        }

	    /// <summary>
	    /// The three lists start empty rather than null.
	    /// </summary>
	    private static UmsetzerDaten _ErzeugeEinenNeuenUmsetzerDaten()
	    {
		    return new UmsetzerDaten
		    {
			    WagrListe = new ObservableCollection<Wagr>(),
			    WkprListe = new ObservableCollection<Wkpr>(),
			    WsSortimentListe = new ObservableCollection<WsSortiment>()
		    };
	    }

	    /// <summary>
	    /// Every sub-object and list is created up front, so the converters and _IstDisplayartikel
	    /// can access them without null checks.
	    /// </summary>
	    private static KatalogArtikel _ErzeugenEinenNeuenKatalogArtikel()
	    {
		    return new KatalogArtikel
		    {
			    Katalog = new KatalogDaten(),
			    Eigenschaften = new List<KatalogArtikelEigenschaft>(),
			    MwSt = new KatalogArtikelMwSt(),
			    Groessen = new List<KatalogArtikelGroesse>(),
			    Preise = new List<KatalogArtikelPreis>(),
			    Sortimente = new List<KatalogFestsortiment>(),
				Bild = new KatalogArtikelBild()
		    };
	    }
	}
}
