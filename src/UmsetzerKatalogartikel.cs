/*
 * Copies single values from Wart, Waka, Wkat, the first Wagr and the first Wkpr onto a
 * KatalogArtikel, including its Katalog and MwSt sub-objects. Katalog and MwSt are written through
 * and not created here, so they must already exist on the article.
 */
using System;
using System.Linq;
using Wkat = GlobaleDefinitionen.Wkat;
using Wart = GlobaleDefinitionen.Wart;
using Wagr = GlobaleDefinitionen.Wagr;
using Waka = GlobaleDefinitionen.Waka;
using Wkpr = GlobaleDefinitionen.Wkpr;
using GlobaleDefinitionen;
using GlobaleDefinitionen.WebService;

namespace Implementationen.WebService
{
    public class UmsetzerKatalogartikel : IUmsetzer
    {
        #region Schnittstellenmethoden
        public void SetzeWerteImKatalogArtikel(KatalogArtikel katalogArtikel, UmsetzerDaten umsetzerDaten)
        {
            katalogArtikel.Ausfuehrung = umsetzerDaten.Wart.wart_farbe;
            // The article EAN is taken from the first size entry; First throws
            // InvalidOperationException when WagrListe is empty.
            katalogArtikel.Ean = umsetzerDaten.WagrListe.First().wagr_ean;
            katalogArtikel.Fedas = umsetzerDaten.Wart.wart_wgru_fedas;
            katalogArtikel.FedasGg = umsetzerDaten.Wart.wart_gg_fedas;
            katalogArtikel.GroessenGang = umsetzerDaten.Wart.wart_gg;
            katalogArtikel.HerstellerBestellNr = umsetzerDaten.Wart.wart_artnr;
            katalogArtikel.HerstellerGln = umsetzerDaten.Wart.wart_gln;
            katalogArtikel.Katalog.Nummer = umsetzerDaten.Wkat.wkat_katalognr;
            katalogArtikel.Katalog.Bezeichnung = umsetzerDaten.Wkat.wkat_katalogbez;
            // When the season year is null, Katalog.SaisonJahr keeps whatever value it already
            // had.
            if (umsetzerDaten.Waka.waka_saison_jahr != null)
                katalogArtikel.Katalog.SaisonJahr = umsetzerDaten.Waka.waka_saison_jahr.Value;
            // Convert.ToByte turns null into 0 and throws when the value falls outside 0–255 or
            // cannot be converted.
            katalogArtikel.Katalog.Jahreszeitenkennzeichen = Convert.ToByte(umsetzerDaten.Waka.waka_saison_parameter);
            katalogArtikel.LieferantenBestellNr = umsetzerDaten.Waka.waka_artnr;
            // Manual articles use their own GLN as the supplier GLN; all others use the catalog's
            // GLN.
            katalogArtikel.LieferantenGln = umsetzerDaten.Wart.wart_manueller_artikel ? umsetzerDaten.Wart.wart_gln : umsetzerDaten.Wkat.wkat_gln;
            katalogArtikel.Model = umsetzerDaten.Wart.wart_modell;
            katalogArtikel.Warengruppe = umsetzerDaten.Wart.wart_wgru_eas;
            katalogArtikel.ExakteEigenschaften = umsetzerDaten.ExakteEigenschaften ?? string.Empty;

            _SetzeMwSt(katalogArtikel, umsetzerDaten);
        }

        private static void _SetzeMwSt(KatalogArtikel katalogArtikel, UmsetzerDaten umsetzerDaten)
        {
            // VAT comes from the first price row only. First throws on an empty WkprListe, and
            // .Value throws when wkpr_mwst_proz is null.
            katalogArtikel.MwSt.Typ = umsetzerDaten.WkprListe.First().wkpr_mwst_kz.ToString();
            katalogArtikel.MwSt.Wert = umsetzerDaten.WkprListe.First().wkpr_mwst_proz.Value;
        }
        #endregion

    }
}
