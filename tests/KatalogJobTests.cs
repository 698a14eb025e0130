/*
 * The tests call the catalogue operations of WebServiceDienst in process, against a seeded
 * database and JPEG files under the bilder folder. The constructor empties the tables involved and
 * seeds the following: one permitted customer with an ECC contract, catalogue 1 of the supplier,
 * display article 5 with its component 6, a zast row for the display only, and a large and a small
 * image. The customer GLN and number are encrypted as a client would send them, and every gate
 * check decrypts them again.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.ServiceModel;
using ElvoNex.Tools;
using GlobaleDefinitionen;
using GlobaleDefinitionen.WebService;
using Implementationen.WebService;
using Implementationen.WebService.Host;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// The catalogue jobs and their customer gate, through the service's operations, on a customer,
    /// a catalogue with a display article and its component, and their images.
    /// </summary>
    public class KatalogJobTests
    {
        private const string _Lieferant = "4000000000200";
        private const string _Hersteller = "4000000000300";
        /// <summary>
        /// A new service per test, since xUnit builds a new instance for each one.
        /// </summary>
        private readonly WebServiceDienst _Dienst = new WebServiceDienst();
        private readonly string _Gln = TestDatenbank.Verschluessele("4000000000100");
        private readonly string _Nr = TestDatenbank.Verschluessele("100");

        public KatalogJobTests()
        {
            TestDatenbank.Leere("wknd", "wkli", "zast", "wesk", "wkat", "waka", "wart", "wagr", "wkpr", "wksk", "wksp", "warm", "wgrp", "waob");
            // wknd_darf 1 lets the customer through. wknd_ecc 1 gives the contract flag that lets
            // HoleBilder return the ECC-marked display.
            TestDatenbank.FuegeEin("wknd", new { wknd_iln = "4000000000100", wknd_nr = "100", wknd_darf = 1, wknd_ecc = 1 });
            TestDatenbank.FuegeEin("wkat", new { wkat_key_wkat = 1, wkat_gln = _Lieferant, wkat_katalognr = "K1", wkat_katalogbez = "Sommer" });
            _Artikel(5, 10, "4000000000017", new { waka_displayartikel = 1, waka_bildname = "display.jpg" });
            // Component 6 points to display 5 through waka_display_key_waka. It has no zast row
            // here, so searches find only the display.
            _Artikel(6, 11, "4000000000024", new { waka_display_key_waka = 5 });
            TestDatenbank.FuegeEin("zast", new { zast_ean = "4000000000017", zast_lief_gln = _Lieferant, zast_land = "EU", zast_ist_Verbandskatalog = 1, zast_key_wkat = 1, zast_key_waka = 5, zast_key_wart = 10, zast_katalognr = "K1", zast_bild_name = "display.jpg", zast_ecc = 1 });
            // The full image is 800 wide and the reduced one in the klein subfolder is 150 wide,
            // so assertions can tell by width which one came back.
            _Bild(_Lieferant, "display.jpg", 800, 600);
            _Bild(Path.Combine(_Lieferant, "klein"), "display.jpg", 150, 100);
        }

        [Fact]
        public void AuswahlArtikelMitMiniaturbild()
        {
            var artikel = _Dienst.HoleAuswahlArtikel(_Gln, _Nr, new KatalogArtikelListenSuchParameter { LiefHerstGln = _Lieferant, CountryId = "AT" }, null);

            Assert.Equal("4000000000017", artikel.Single().Ean);
            // Land follows the requested country AT, even though the zast row says EU.
            Assert.Equal("AT", artikel.Single().Land);
            // A width of 150 shows that the selection list carries the reduced image.
            Assert.Equal(150, _Breite(artikel.Single().Bild));
        }

        [Fact]
        public void KeineDoppletenArtikelBehaeltDenErstenJeGrundartikel()
        {
            // A second row for base article 10. Sorted by zast_land, DE comes before EU, so the
            // check for duplicates keeps this row, 4000000000031, and drops 4000000000017.
            TestDatenbank.FuegeEin("zast", new { zast_ean = "4000000000031", zast_lief_gln = _Lieferant, zast_land = "DE", zast_ist_Verbandskatalog = 1, zast_key_wart = 10, zast_ecc = 1 });
            var suche = new KatalogArtikelListenSuchParameter { LiefHerstGln = _Lieferant, CountryId = "DE", KeineDoppletenArtikel = true };

            Assert.Equal(new[] { "4000000000031" }, _Dienst.HoleAuswahlArtikel(_Gln, _Nr, suche, "zast_land").Select(x => x.Ean));
        }

        [Fact]
        public void KatalogArtikelMitDisplaykomponenten()
        {
            var artikel = _Dienst.HoleKatalogArtikel(_Gln, _Nr, _Lieferant, "DE", new[] { new KatalogArtikelSchluessel { KatalogKey = 1, ArtikelKey = 5 } });

            // Asking for display 5 returns the display followed by its component 6.
            Assert.Equal(new[] { "4000000000017", "4000000000024" }, artikel.Select(x => x.Ean));
            Assert.Equal("K1", artikel[0].Katalog.Nummer);
            // The tax rate 19 and the purchase price 12.5 come from the wkpr row seeded by
            // _Artikel.
            Assert.Equal(19m, artikel[0].MwSt.Wert);
            Assert.Equal(new[] { 12.5m }, artikel[0].Preise.Select(x => x.Ek));
            Assert.Equal("display.jpg", artikel[0].Bild.Name);
            // The full image, 800 wide, is expected at 640 wide in the catalogue article.
            Assert.Equal(640, _Breite(artikel[0].Bild.Bild));
            // Loading the article is expected to count one access on wart row 10.
            Assert.Equal(1, TestDatenbank.Lies("SELECT wart_zugriffe FROM wart WHERE wart_key_wart = 10"));
        }

        [Fact]
        public void UmsetzerDatenMitGleichenListeninhaltenSindGleichUndGebenDenGleichenHash()
        {
            var wagr = new Wagr();
            Func<Wagr[], UmsetzerDaten> daten = wagrs => new UmsetzerDaten { WagrListe = new ObservableCollection<Wagr>(wagrs), WkprListe = new ObservableCollection<Wkpr>(), WsSortimentListe = new ObservableCollection<WsSortiment>() };

            // Lists with the same distinct contents, {wagr} and {wagr, wagr}, must be equal and
            // give equal hashes, so the set holds a single entry.
            Assert.Single(new HashSet<UmsetzerDaten> { daten(new[] { wagr }), daten(new[] { wagr, wagr }) });
        }

        [Fact]
        public void Bilder_NachDemKodierenFreigegeben_OhneHerstellerGlnDasBildDesLieferanten()
        {
            // Every image that the three builders load or scale is recorded here.
            var geladen = new List<Image>();
            var skalierer = new MerkenderSkalierer { Bilder = geladen };
            var zast = new Zast { zast_ean = "4000000000017", zast_lief_gln = _Lieferant, zast_bild_name = "display.jpg" };
            var katalogArtikel = new KatalogArtikel();

            new AuswahlArtikelErsteller(new BildPfadErsteller { Basispfad = "bilder" }) { _HoleBildAus = name => _Merke(geladen, Image.FromFile(name)) }.FuelleEinenAuswahlArtikel(zast);
            new ArtikelBildErsteller(new BildPfadErsteller(), new DateiBasisOperationen(), skalierer) { HoleBildAus = name => _Merke(geladen, Image.FromFile(name)) }.FulleAus(zast);
            // Wart has no manufacturer GLN, so the image is expected from the supplier folder
            // named by wkat_gln.
            new BildUmsetzer(new BildPfadErsteller { Basispfad = "bilder" }, new DateiBasisOperationen(), skalierer)
                .SetzeWerteImKatalogArtikel(katalogArtikel, new UmsetzerDaten { Wart = new Wart(), Wkat = new Wkat { wkat_gln = _Lieferant }, Waka = new Waka { waka_bildname = "display.jpg" } });

            Assert.Equal("display.jpg", katalogArtikel.Bild.Name);
            // Four images are expected to be loaded. Width on a disposed Image throws
            // ArgumentException, so the next line proves each was released after encoding.
            Assert.Equal(4, geladen.Count);
            Assert.All(geladen, bild => Assert.Throws<ArgumentException>(() => bild.Width));
        }

        [Fact]
        public void KatalogArtikelFuerEineSuche()
        {
            TestDatenbank.FuegeEin("zast", new { zast_ean = "4000000000024", zast_lief_gln = _Lieferant, zast_land = "DE", zast_ist_Verbandskatalog = 1, zast_key_wkat = 1, zast_key_waka = 6, zast_key_wart = 11 });
            // The EAN is sent with a leading zero, and the search is expected to find the stored
            // 13-digit row.
            var suche = new WsArtikelListenSuchParameter { Eanliste = new[] { "04000000000024" }.ToList(), CountryId = "DE" };

            var artikel = _Dienst.HoleKatalogArtikelFuerSuche(_Gln, _Nr, suche, null);

            Assert.Equal("L-6", artikel.LieferantenBestellNr);
            Assert.Equal("L-6", _Dienst.HoleKatalogArtikelFuerSuche(_Gln, _Nr, new WsArtikelListenSuchParameter { LiefHerstGln = _Lieferant, CountryId = "DE" }, null).LieferantenBestellNr);
        }

        [Fact]
        public void KatalogArtikelAusDerAuswahl()
        {
            var auswahl = new[]
            {
                new AuswahlArtikel { KatalogKey = 1, ArtikelKey = 6, LieferantenGln = _Lieferant, KatalogNr = "K2", LieferbarBisDate = new DateTime(2027, 1, 1) },
                new AuswahlArtikel { KatalogKey = 1, ArtikelKey = 5, LieferantenGln = _Lieferant, KatalogNr = "K1", LieferbarBisDate = new DateTime(2026, 1, 1) }
            };

            // Catalogue K1 picks the second entry, article 5, although article 6 comes first, so
            // "L-5" is expected.
            var artikel = _Dienst.ErmittelKatalogArtikel(_Gln, _Nr, auswahl, new WsArtikelListenSuchParameter { LiefHerstGln = _Lieferant, Katalog = "K1" });

            Assert.Equal("L-5", artikel.LieferantenBestellNr);
        }

        [Fact]
        public void BilderZurEanListe()
        {
            var bild = _Dienst.HoleBilder(_Gln, _Nr, new[] { "4000000000017", "4000000000024" }).Single();

            Assert.Equal(800, _Breite(bild.Bild));
            Assert.Equal(150, _Breite(bild.BildKlein));
        }

        [Fact]
        public void AbgelehnteKunden()
        {
            TestDatenbank.FuegeEin("wknd", new { wknd_iln = "4000000000999", wknd_nr = "999", wknd_darf = 0 });
            var suche = new KatalogArtikelListenSuchParameter { LiefHerstGln = _Lieferant, CountryId = "DE" };

            // Number 101 does not exist, while 999 exists with wknd_darf 0. A plain GLN fails
            // decryption, and an empty supplier GLN fails the supplier check.
            Assert.Contains("nicht gefunden", Assert.Throws<FaultException<string>>(() => _Dienst.HoleAuswahlArtikel(_Gln, TestDatenbank.Verschluessele("101"), suche, null)).Message);
            Assert.Contains("keine Berechtigung", Assert.Throws<FaultException<string>>(() => _Dienst.HoleAuswahlArtikel(TestDatenbank.Verschluessele("4000000000999"), TestDatenbank.Verschluessele("999"), suche, null)).Message);
            Assert.Contains("Dekodieren", Assert.Throws<FaultException<string>>(() => _Dienst.HoleBilder("4000000000100", _Nr, new[] { "4000000000017" })).Message);
            Assert.Throws<FaultException<string>>(() => _Dienst.HoleKatalogArtikel(_Gln, _Nr, "", "DE", new KatalogArtikelSchluessel[0]));
        }

        [Fact]
        public void LieferantenErgaenzungNurFuerEinenZugeordnetenLieferanten()
        {
            TestDatenbank.FuegeEin("wkli", new { wkli_kund_gln = "4000000000100", wkli_lief_gln = _Lieferant });
            var pruefer = new KundenPruefer();

            // A wkli row links the customer to the supplier, so checking with the supplier sets
            // the supplement flag. A later check with the manufacturer passes but clears it, so
            // the flag reflects only the last call.
            Assert.True(pruefer.PruefeKunden(_Gln, _Nr, _Lieferant) && pruefer.KundenLieferantenErgaenzungNutzen);
            Assert.True(pruefer.PruefeKunden(_Gln, _Nr, _Hersteller));
            Assert.False(pruefer.KundenLieferantenErgaenzungNutzen);
        }

        private static void _Artikel(int keyWaka, int keyWart, string ean, object weitere)
        {
            // The supplier article number is "L-" plus the waka key and the manufacturer number
            // "H-" plus the wart key, which is where "L-5" and "L-6" come from.
            TestDatenbank.FuegeEin("waka", new { waka_key_wkat = 1, waka_key_waka = keyWaka, waka_key_wart = keyWart, waka_artnr = "L-" + keyWaka, waka_bez = "Artikel " + keyWaka, waka_saison_parameter = 1 }, weitere);
            TestDatenbank.FuegeEin("wart", new { wart_key_wart = keyWart, wart_gln = _Hersteller, wart_artnr = "H-" + keyWart, wart_farbe = "rot" });
            TestDatenbank.FuegeEin("wagr", new { wagr_key_wart = keyWart, wagr_ean = ean, wagr_groesse = "42", wagr_pos_ref = 1 });
            TestDatenbank.FuegeEin("wkpr", new { wkpr_key_wkat = 1, wkpr_key_waka = keyWaka, wkpr_ean = ean, wkpr_ek_brutto = 12.5m, wkpr_vk_soll = 25m, wkpr_mwst_kz = 1, wkpr_mwst_proz = 19m });
        }

        private static void _Bild(string ordner, string name, int breite, int hoehe)
        {
            // Images go under the full path of bilder in the working directory, with the given
            // folder below it.
            var pfad = Path.Combine(Path.GetFullPath("bilder"), ordner);
            Directory.CreateDirectory(pfad);
            using (var bild = new Bitmap(breite, hoehe))
            {
                bild.Save(Path.Combine(pfad, name), ImageFormat.Jpeg);
            }
        }

        private static Image _Merke(List<Image> geladen, Image bild)
        {
            geladen.Add(bild);
            return bild;
        }

        private static int _Breite(byte[] jpeg)
        {
            // Decodes the bytes only to read the width, which is how the tests tell the image
            // sizes apart.
            using (var bild = Image.FromStream(new MemoryStream(jpeg)))
            {
                return bild.Width;
            }
        }

        private class MerkenderSkalierer : IBildSkalierer
        {
            public List<Image> Bilder;

            public Image VerkleinereBild(string dateiname, int breite, int hoehe, long grenze)
            {
                // Delegates to the real BildSkalierer and records the result, so the disposal
                // check also covers scaled images.
                return _Merke(Bilder, new BildSkalierer().VerkleinereBild(dateiname, breite, hoehe, grenze));
            }
        }
    }
}
