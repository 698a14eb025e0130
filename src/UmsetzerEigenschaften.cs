/*
 * Turns the article, catalog and manual-article data in UmsetzerDaten into id/type/value entries
 * appended to a KatalogArtikel's Eigenschaften list. SetzeWerteImKatalogArtikel validates its
 * arguments and stores the target article in a field; only after that do the private helpers add
 * entries through _EigenschaftHinzufuegen. That method skips an entry when both id and value are
 * empty, and also when a packaging-unit or minimum-order type has an empty value. Some entries are
 * added only under a condition: manual-article data, order-by date, NOS capability, display flag
 * and country of origin.
 */
using System;
using System.Globalization;
using GlobaleDefinitionen;
using GlobaleDefinitionen.WebService;
using StringExtensions = GlobaleDefinitionen.Extensions.StringExtensions;

namespace Implementationen.WebService
{
    public class UmsetzerEigenschaften : IUmsetzer
    {
        #region Feldnamen
        /// <summary>
        /// Set by _PruefeParameter on each call; every entry added by _EigenschaftHinzufuegen goes
        /// to this article's Eigenschaften.
        /// </summary>
        private KatalogArtikel _KatalogArtikel;
        #endregion
        #region Schnittstellenmethoden
        public void SetzeWerteImKatalogArtikel(KatalogArtikel katalogArtikel, UmsetzerDaten umsetzerDaten)
        {
            // The order matters: _EigenschaftHinzufuegen writes to _KatalogArtikel, which is only
            // set once this check has passed.
            _PruefeParameter(katalogArtikel, umsetzerDaten);
            _SetzeEigenschaften(umsetzerDaten);
        }

        #endregion

        #region private

        /// <summary>
        /// The calls run in a fixed sequence, and that sequence is the order in which the entries
        /// appear in Eigenschaften.
        /// </summary>
        private void _SetzeEigenschaften(UmsetzerDaten umsetzerDaten)
        {
            // The value is null, so this entry is added only when wart_farbe is non-empty.
            _EigenschaftHinzufuegen(umsetzerDaten.Wart.wart_farbe, KatalogArtikelEigenschaftstypen.Typ[Artikeleigenschaft.Farbbeschreibung], null);
            _EigenschaftHinzufuegen(umsetzerDaten.Waka.waka_farbe, KatalogArtikelEigenschaftstypen.Typ[Artikeleigenschaft.Farbschluessel], umsetzerDaten.Waka.waka_farb_bez);
            // The material description is shortened by KuerzeAuf with a limit of 30 before it is
            // stored as the value.
            _EigenschaftHinzufuegen(umsetzerDaten.Waka.waka_material, KatalogArtikelEigenschaftstypen.Typ[Artikeleigenschaft.Materialschluessel], StringExtensions.KuerzeAuf(umsetzerDaten.Waka.waka_material_bez, 30));

            // With string.Empty as the value, the entry is added only when wart_eas_farbe itself
            // is non-empty.
            _EigenschaftHinzufuegen(umsetzerDaten.Wart.wart_eas_farbe, KatalogArtikelEigenschaftstypen.Typ[Artikeleigenschaft.FarbschluesselHersteller], string.Empty);
            _EigenschaftHinzufuegen(umsetzerDaten.Wart.wart_marke, KatalogArtikelEigenschaftstypen.Typ[Artikeleigenschaft.Hersteller], umsetzerDaten.Wart.wart_marke);
            _EigenschaftHinzufuegen(umsetzerDaten.Wart.wart_weite, KatalogArtikelEigenschaftstypen.Typ[Artikeleigenschaft.Weite], umsetzerDaten.Wart.wart_weite);

            // The ids "1" to "6" are never empty, so only _IstVerpackungseinheitLeer can skip
            // these. It does so when ToString yields an empty string and the type starts with the
            // same nine characters as the Mindestbestellmenge type.
            _EigenschaftHinzufuegen("1", KatalogArtikelEigenschaftstypen.Typ[Artikeleigenschaft.VerpackungseinheitMenge1], umsetzerDaten.Waka.waka_vpe1.ToString());
            _EigenschaftHinzufuegen("2", KatalogArtikelEigenschaftstypen.Typ[Artikeleigenschaft.VerpackungseinheitMenge2], umsetzerDaten.Waka.waka_vpe2.ToString());
            _EigenschaftHinzufuegen("3", KatalogArtikelEigenschaftstypen.Typ[Artikeleigenschaft.VerpackungseinheitMenge3], umsetzerDaten.Waka.waka_vpe3.ToString());
            _EigenschaftHinzufuegen("4", KatalogArtikelEigenschaftstypen.Typ[Artikeleigenschaft.VerpackungseinheitMenge4], umsetzerDaten.Waka.waka_vpe4.ToString());
            _EigenschaftHinzufuegen("5", KatalogArtikelEigenschaftstypen.Typ[Artikeleigenschaft.VerpackungseinheitMenge5], umsetzerDaten.Waka.waka_vpe5.ToString());
            _EigenschaftHinzufuegen("6", KatalogArtikelEigenschaftstypen.Typ[Artikeleigenschaft.VerpackungseinheitMenge6], umsetzerDaten.Waka.waka_vpe6.ToString());

            // The id "1" is never empty, so this entry is skipped only by
            // _IstMindestbestellmengeLeer when the quantity's text is empty.
            _EigenschaftHinzufuegen("1", KatalogArtikelEigenschaftstypen.Typ[Artikeleigenschaft.Mindestbestellmenge], umsetzerDaten.Waka.waka_mindestbestellmenge.ToString());

            // bool.ToString gives "True" or "False", never an empty string, so this entry is added
            // on every call.
            _EigenschaftHinzufuegen(umsetzerDaten.Wart.wart_manueller_artikel.ToString(), KatalogArtikelEigenschaftstypen.Typ[Artikeleigenschaft.ManuellerArtikel], umsetzerDaten.Wart.wart_manueller_artikel.ToString());

            // Manual-article attributes are written only when Warm exists and the article is
            // flagged manual. In every other case the catalog name waka_bez becomes the
            // Artikelbezeichnung, so exactly one of the two paths sets that type.
            if (umsetzerDaten.Warm != null && umsetzerDaten.Wart.wart_manueller_artikel)
            {
                _SetzeEigenschaftenFuerManuelleArtikel(umsetzerDaten);
            }
            else
            {
                _EigenschaftHinzufuegen(umsetzerDaten.Waka.waka_bez, KatalogArtikelEigenschaftstypen.Typ[Artikeleigenschaft.Artikelbezeichnung], umsetzerDaten.Waka.waka_bez);
            }
            // Adds an entry only when waka_bestellbar_bis has a value.
            _TrageBestellbarBisEin(umsetzerDaten);
            if (umsetzerDaten.Waka.waka_nos_faehig)
            {
                // NOS-capable articles get a fixed entry with id "918" and value "1"; other
                // articles get no entry of this type.
                _EigenschaftHinzufuegen("918", KatalogArtikelEigenschaftstypen.Typ[Artikeleigenschaft.AlternativeFacheinheit], "1");
            }
            _EigenschaftHinzufuegen(umsetzerDaten.Wart.wart_vedes_artnr, KatalogArtikelEigenschaftstypen.Typ[Artikeleigenschaft.VedesArtikelnr], umsetzerDaten.Wart.wart_vedes_artnr);
            _EigenschaftHinzufuegen(umsetzerDaten.Wart.wart_wgru_vedes, KatalogArtikelEigenschaftstypen.Typ[Artikeleigenschaft.VedesWarengruppe], umsetzerDaten.Wart.wart_wgru_vedes);
            _EigenschaftHinzufuegen(umsetzerDaten.Wart.wart_wgru_vedes_bez, KatalogArtikelEigenschaftstypen.Typ[Artikeleigenschaft.VedesWarengruppeBezeichnung], umsetzerDaten.Wart.wart_wgru_vedes_bez);
            _EigenschaftHinzufuegen(umsetzerDaten.Wart.wart_sortimentskennzeichen, KatalogArtikelEigenschaftstypen.Typ[Artikeleigenschaft.VedesSortimentskennzeichen], umsetzerDaten.Wart.wart_sortimentskennzeichen);
            _EigenschaftHinzufuegen(umsetzerDaten.Wart.wart_konditionsgruppe, KatalogArtikelEigenschaftstypen.Typ[Artikeleigenschaft.VedesKonditionsgruppe], umsetzerDaten.Wart.wart_konditionsgruppe);
            // Unlike the date in _TrageBestellbarBisEin, these ToString calls pass no format
            // provider, so the text follows the current culture wherever the value's type formats
            // by culture.
            _EigenschaftHinzufuegen(umsetzerDaten.Wart.wart_laenge.ToString(), KatalogArtikelEigenschaftstypen.Typ[Artikeleigenschaft.VerpackungseinheitLaenge], umsetzerDaten.Wart.wart_laenge.ToString());
            _EigenschaftHinzufuegen(umsetzerDaten.Wart.wart_breite.ToString(), KatalogArtikelEigenschaftstypen.Typ[Artikeleigenschaft.VerpackungseinheitBreite], umsetzerDaten.Wart.wart_breite.ToString());
            _EigenschaftHinzufuegen(umsetzerDaten.Wart.wart_hoehe.ToString(), KatalogArtikelEigenschaftstypen.Typ[Artikeleigenschaft.VerpackungseinheitHoehe], umsetzerDaten.Wart.wart_hoehe.ToString());
            _EigenschaftHinzufuegen(umsetzerDaten.Wart.wart_nettogewicht.ToString(), KatalogArtikelEigenschaftstypen.Typ[Artikeleigenschaft.VerpackungseinheitNettogewicht], umsetzerDaten.Wart.wart_nettogewicht.ToString());
            _EigenschaftHinzufuegen(umsetzerDaten.Wart.wart_sortiert.ToString(), KatalogArtikelEigenschaftstypen.Typ[Artikeleigenschaft.VedesSortiert], umsetzerDaten.Wart.wart_sortiert.ToString());
            _EigenschaftHinzufuegen(umsetzerDaten.Wart.wart_vertriebsstatus, KatalogArtikelEigenschaftstypen.Typ[Artikeleigenschaft.VedesVertriebsstatus], umsetzerDaten.Wart.wart_vertriebsstatus);
            _EigenschaftHinzufuegen(umsetzerDaten.Onlinebeschreibung, KatalogArtikelEigenschaftstypen.Typ[Artikeleigenschaft.VedesOnlinebeschreibung], umsetzerDaten.Onlinebeschreibung);
            // The display entry is added only when the flag is true, so its id and value are
            // always "True".
            if (umsetzerDaten.Waka.waka_displayartikel)
            {
                _EigenschaftHinzufuegen(umsetzerDaten.Waka.waka_displayartikel.ToString(), KatalogArtikelEigenschaftstypen.Typ[Artikeleigenschaft.Displayartikel], umsetzerDaten.Waka.waka_displayartikel.ToString());
            }

            // A whitespace-only country is filtered out here, although _IstDieEigenschaftLeer
            // would let it through. The code is upper-cased with the current culture.
            if (!string.IsNullOrWhiteSpace(umsetzerDaten.Wart.wart_land))
            {
                _EigenschaftHinzufuegen(umsetzerDaten.Wart.wart_land.ToUpper(), KatalogArtikelEigenschaftstypen.Typ[Artikeleigenschaft.SprachunabhaengigesUrsprungsLand], umsetzerDaten.Wart.wart_land.ToUpper());
            }
        }

        /// <summary>
        /// The caller runs this only after checking that Warm is not null.
        /// </summary>
        private void _SetzeEigenschaftenFuerManuelleArtikel(UmsetzerDaten umsetzerDaten)
        {
            _EigenschaftHinzufuegen(umsetzerDaten.Warm.warm_absatz, KatalogArtikelEigenschaftstypen.Typ[Artikeleigenschaft.Absatzform], umsetzerDaten.Warm.warm_absatz);
            _EigenschaftHinzufuegen(umsetzerDaten.Warm.warm_branche, KatalogArtikelEigenschaftstypen.Typ[Artikeleigenschaft.Branche], umsetzerDaten.Warm.warm_branche);
            _EigenschaftHinzufuegen(umsetzerDaten.Warm.warm_erlebnis, KatalogArtikelEigenschaftstypen.Typ[Artikeleigenschaft.Sport], umsetzerDaten.Warm.warm_erlebnis);
            _EigenschaftHinzufuegen(umsetzerDaten.Warm.warm_form, KatalogArtikelEigenschaftstypen.Typ[Artikeleigenschaft.Form], umsetzerDaten.Warm.warm_form);
            _EigenschaftHinzufuegen(umsetzerDaten.Warm.warm_futter, KatalogArtikelEigenschaftstypen.Typ[Artikeleigenschaft.Innenmaterial], umsetzerDaten.Warm.warm_futter);
            _EigenschaftHinzufuegen(umsetzerDaten.Warm.warm_lagerplatz, KatalogArtikelEigenschaftstypen.Typ[Artikeleigenschaft.Lagerplatz], umsetzerDaten.Warm.warm_lagerplatz);
            _EigenschaftHinzufuegen(umsetzerDaten.Warm.warm_sohle, KatalogArtikelEigenschaftstypen.Typ[Artikeleigenschaft.Aussenmaterial], umsetzerDaten.Warm.warm_sohle);
            // For manual articles the memo text fills the Artikelbezeichnung instead of waka_bez.
            _EigenschaftHinzufuegen(umsetzerDaten.Warm.warm_memo, KatalogArtikelEigenschaftstypen.Typ[Artikeleigenschaft.Artikelbezeichnung], umsetzerDaten.Warm.warm_memo);
        }

        private void _TrageBestellbarBisEin(UmsetzerDaten umsetzerDaten)
        {
            string bestellbarBis;
            if (!umsetzerDaten.Waka.waka_bestellbar_bis.HasValue)
            {
                return;
            }
            // The "s" pattern with invariant info gives yyyy-MM-ddTHH:mm:ss regardless of culture.
            // The date is stored as the id, with an empty value, so the entry is never skipped as
            // empty.
            bestellbarBis = umsetzerDaten.Waka.waka_bestellbar_bis.Value.ToString("s", DateTimeFormatInfo.InvariantInfo);
            _EigenschaftHinzufuegen(bestellbarBis, KatalogArtikelEigenschaftstypen.Typ[Artikeleigenschaft.KatalogArtikelIstBestellbarBis], string.Empty);
        }

        private void _PruefeParameter(KatalogArtikel katalogArtikel, UmsetzerDaten umsetzerDaten)
        {
            // A null katalogArtikel raises ArgumentNullException, but a null umsetzerDaten raises
            // a plain ArgumentException. Callers that catch by exception type see two different
            // types.
            if (katalogArtikel == null) throw new ArgumentNullException("katalogArtikel");
            if (umsetzerDaten == null) throw new ArgumentException("umsetzerDaten");

            _KatalogArtikel = katalogArtikel;
        }

        private void _EigenschaftHinzufuegen(string id, string typ, string wert)
        {
            // For example, id "" with value null is skipped, while id "1" with value "" passes
            // this check and goes on to the type-specific checks below.
            if (_IstDieEigenschaftLeer(id, wert))
            {
                return;
            }
            if (_IstVerpackungseinheitLeer(typ, wert))
            {
                return;
            }
            if (_IstMindestbestellmengeLeer(typ, wert))
            {
                return;
            }

            // No duplicate check is made, so adding the same type twice appends two entries.
            _KatalogArtikel.Eigenschaften.Add(new KatalogArtikelEigenschaft
            {
                Id = id,
                Typ = typ,
                Wert = wert
            });
        }

        private bool _IstDieEigenschaftLeer(string id, string wert)
        {
            return string.IsNullOrEmpty(id) && string.IsNullOrEmpty(wert);
        }

        private bool _IstMindestbestellmengeLeer(string typ, string wert)
        {
            // The match is exact on the Mindestbestellmenge type string, and the check applies
            // only when the value is null or empty.
            return typ.Equals(KatalogArtikelEigenschaftstypen.Typ[Artikeleigenschaft.Mindestbestellmenge]) && string.IsNullOrEmpty(wert);
        }

        private bool _IstVerpackungseinheitLeer(string typ, string wert)
        {
            return typ.StartsWith(_BeginntDerStringMitVERPACKEH()) && string.IsNullOrEmpty(wert);
        }

        /// <summary>
        /// Returns the first nine characters of the Mindestbestellmenge type string, which serve as
        /// the packaging-unit prefix. Substring throws if that type string is shorter than nine
        /// characters.
        /// </summary>
        private string _BeginntDerStringMitVERPACKEH()
        {
            return KatalogArtikelEigenschaftstypen.Typ[Artikeleigenschaft.Mindestbestellmenge].Substring(0, 9);
        }

        #endregion
    }
}
