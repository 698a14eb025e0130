/*
 * Builds the article's fixed assortments. For each WsSortiment in UmsetzerDaten it appends one
 * KatalogFestsortiment, filled with one position per Wksp. Each position's PosRef is looked up in
 * WagrListe by article key and EAN. SetzeWerteImKatalogArtikel must store both arguments in fields
 * first, because the private builders read them from there.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using GlobaleDefinitionen;
using GlobaleDefinitionen.WebService;
using KatalogArtikel = GlobaleDefinitionen.WebService.KatalogArtikel;

namespace Implementationen.WebService
{
    public class UmsetzerSortiment : IUmsetzer
    {
        #region Feldnamen
        /// <summary>
        /// Set on every call by _SpeichereParameter and read by _ErstelleKatalogFestsortimente and
        /// _ErmittlePosref.
        /// </summary>
        private UmsetzerDaten _UmsetzerDaten;
        private KatalogArtikel _KatalogArtikel;
        #endregion

        #region Schnittstellenmethoden
        public void SetzeWerteImKatalogArtikel(KatalogArtikel katalogArtikel, UmsetzerDaten umsetzerDaten)
        {
            _SpeichereParameter(katalogArtikel, umsetzerDaten);

            _ErstelleKatalogFestsortimente();
        }

        #endregion

        #region private
        private void _ErstelleKatalogFestsortimente()
        {
            KatalogFestsortiment katalogFestsortiment;

            foreach (WsSortiment wsSortiment in _UmsetzerDaten.WsSortimentListe)
            {
                katalogFestsortiment = new KatalogFestsortiment
                {
                    Bezeichnung = null,
                    Ean = wsSortiment.Sortiment.wksk_ean,
                    Menge = (int)wsSortiment.Sortiment.wksk_gesamtmenge,
                    SortimentsEk = wsSortiment.Sortiment.wksk_ek_brutto_gesamt,
                    SortimentsID = wsSortiment.Sortiment.wksk_key_wksk.ToString(CultureInfo.InvariantCulture),
                    Positionen = new List<KatalogFestsortimentPosition>()
                };

                // Positions are filled before the assortment is added, so each assortment reaches
                // the article complete.
                _ErstellePositionen(wsSortiment, katalogFestsortiment);

                _KatalogArtikel.Sortimente.Add(katalogFestsortiment);
            }
        }

        private void _ErstellePositionen(WsSortiment wsSortiment, KatalogFestsortiment katalogFestsortiment)
        {
            KatalogFestsortimentPosition position;

            foreach (Wksp wksp in wsSortiment.Positionen)
            {
                position = new KatalogFestsortimentPosition
                {
                    Ean = wksp.wksp_ean,
                    Menge = wksp.wksp_menge,
                    PosRef = _ErmittlePosref(wksp),
                    ReduzierterEk = wksp.wksp_ek_brutto
                };

                katalogFestsortiment.Positionen.Add(position);
            }
        }

        private int _ErmittlePosref(Wksp wksp)
        {
            // A size row matches only when both the article key and the EAN are equal; when
            // several rows match, the first one wins.
            Wagr grunddaten = _UmsetzerDaten.WagrListe.FirstOrDefault(w => w.wagr_key_wart == wksp.wksp_key_wart &&
            w.wagr_ean == wksp.wksp_ean);

            // Falls back to 0 when no size row matches or when the matching row has no pos ref.
            return grunddaten?.wagr_pos_ref ?? 0;
        }

        private void _SpeichereParameter(KatalogArtikel katalogArtikel, UmsetzerDaten umsetzerDaten)
        {
            _KatalogArtikel = katalogArtikel;
            _UmsetzerDaten = umsetzerDaten;
        }

        #endregion
    }
}
