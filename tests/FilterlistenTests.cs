/*
 * The tests seed tables through TestDatenbank and assert which rows each search or list class
 * selects. Helpers insert suppliers and catalogue rows with defaults that a test can override.
 * Keys and EANs are sorted before they are compared, so the order in which the database returns
 * rows never matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;
using GlobaleDefinitionen.WebService;
using Implementationen.WebService;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// What each caller's filter list selects in MariaDB, through the classes that build the lists.
    /// </summary>
    public class FilterlistenTests
    {
        public FilterlistenTests()
        {
            // xUnit builds a new instance for each test, so every test starts with these four
            // tables empty.
            TestDatenbank.Leere("wlie", "zast", "wesk", "wknd");
        }

        [Fact]
        public void SucheLieferanten_GlnOderKurzOderName1_OhneBeidesAlleBisZurGrenze()
        {
            _Lieferant(1, "4000000000011", "Alpha", "Alpha GmbH");
            _Lieferant(2, "4000000000028", "Beta", "Sport Beta");
            _Lieferant(3, "4000000000035", "Gamma", null);
            var suche = new SucheLieferantenImplementation();

            // A partial GLN is enough: "00028" appears only in supplier 2's GLN.
            Assert.Equal(new[] { 2 }, _Keys(suche.HoleFuer(new LieferantenSuchParameter { LieferantenGln = "00028" })));
            // GLN and name are alternatives. "00011" finds supplier 1, and "sport" finds supplier
            // 2 through name1 "Sport Beta", regardless of case.
            Assert.Equal(new[] { 1, 2 }, _Keys(suche.HoleFuer(new LieferantenSuchParameter { LieferantenGln = "00011", LieferantenName = "sport" })));
            // The name is trimmed and also matched against kurz, so " gam " finds Gamma even
            // though its name1 is null.
            Assert.Equal(new[] { 3 }, _Keys(suche.HoleFuer(new LieferantenSuchParameter { LieferantenName = " gam " })));
            // With neither filter set, all three suppliers come back.
            Assert.Equal(new[] { 1, 2, 3 }, _Keys(suche.HoleFuer(new LieferantenSuchParameter())));
            // The subclass caps the result at 2 rows, and the expected keys are 1 and 2 out of
            // three.
            Assert.Equal(new[] { 1, 2 }, _Keys(new SucheLieferantenMitGrenze().HoleFuer(new LieferantenSuchParameter())));
        }

        [Fact]
        public void WsLieferanten_Keys3Und7_GebenLieferanten3Und7()
        {
            // Key 5 is seeded so the result shows a real selection rather than every row.
            _Lieferant(3, "3", "Drei", "Drei");
            _Lieferant(5, "5", "Fuenf", "Fuenf");
            _Lieferant(7, "7", "Sieben", "Sieben");

            var lieferanten = new WsLieferantenImplementation().HoleFuer(new List<int> { 3, 7 });

            Assert.Equal(new[] { "Drei", "Sieben" }, lieferanten.Select(x => x.KurzBez));
        }

        [Fact]
        public void Katalogsuche_GlnBestellnummerUndLand()
        {
            // Each row differs from a matching row in one column, so every expected EAN and every
            // missing EAN points at one condition.
            _Zast("1", new { zast_lief_gln = "G", zast_lief_bestellnr_bereinigt = "AB123" });
            _Zast("2", new { zast_herst_gln = "G", zast_herst_bestellnr_bereinigt = "AB1234", zast_land = "EU" });
            _Zast("3", new { zast_lief_gln = "G", zast_selviro_artnr = "AB-123" });
            _Zast("4", new { zast_lief_gln = "G", zast_lief_bestellnr_bereinigt = "AB123", zast_land = "CH" });
            _Zast("5", new { zast_lief_gln = "G", zast_lief_bestellnr_bereinigt = "AB123", zast_ist_Verbandskatalog = 0 });
            _Zast("6", new { zast_lief_gln = "X", zast_lief_bestellnr_bereinigt = "AB123" });
            _Zast("7", new { zast_lief_gln = "G", zast_lief_bestellnr_bereinigt = "XY" });

            // "AB-123" in country D finds row 1 by its cleaned supplier number, row 2 by its
            // manufacturer number "AB1234" (stored with land EU) and row 3 by its selviro number.
            // Row 4 drops out on land CH, row 5 on the catalogue flag 0, row 6 on its GLN and row
            // 7 on its number.
            Assert.Equal(new[] { "1", "2", "3" }, _Suche(new KatalogArtikelListenSuchParameter { LiefHerstGln = "G", BestNr = "AB-123", CountryId = "D" }));
            // NurHerstellerSuche removes row 2, the only row that matched through zast_herst_gln.
            Assert.Equal(new[] { "1", "3" }, _Suche(new KatalogArtikelListenSuchParameter { LiefHerstGln = "G", BestNr = "AB-123", CountryId = "D", NurHerstellerSuche = true }));
            // Country CH keeps only row 4, so rows stored with DE or EU do not show up for CH.
            Assert.Equal(new[] { "4" }, _Suche(new KatalogArtikelListenSuchParameter { LiefHerstGln = "G", BestNr = "AB-123", CountryId = "CH" }));
            // A country alone, without GLN or order number, selects nothing.
            Assert.Empty(_Suche(new KatalogArtikelListenSuchParameter { CountryId = "D" }));
            // Without a country, neither the land nor the catalogue flag filters, so rows 4 and 5
            // come back. Rows 6 and 7 still fail on GLN and number.
            Assert.Equal(new[] { "1", "2", "3", "4", "5" }, _Suche(new KatalogArtikelListenSuchParameter { LiefHerstGln = "G", BestNr = "AB-123" }));
        }

        [Fact]
        public void Katalogsuche_EigenschaftenGeltenAlle_AusfuehrungHerstellerOderLieferant()
        {
            var heute = DateTime.Today;
            // All rows are orderable today and deliverable from day 10 to day 20, and each variant
            // below changes one property.
            var bestellbar = new { zast_bestellbar_von_date = heute.AddDays(-1), zast_bestellbar_bis_date = heute.AddDays(1), zast_lieferbar_von_date = heute.AddDays(10), zast_lieferbar_bis_date = heute.AddDays(20), zast_fedas = "100" };
            _Zast("1", bestellbar, new { zast_herst_ausfuehrung = "rot" });
            _Zast("2", bestellbar, new { zast_lief_ausfuehrung = "rot" });
            _Zast("3", bestellbar, new { zast_lief_ausfuehrung = "blau" });
            _Zast("4", bestellbar, new { zast_herst_ausfuehrung = "rot", zast_fedas = "200" });
            _Zast("5", bestellbar, new { zast_herst_ausfuehrung = "rot", zast_bestellbar_bis_date = heute.AddDays(-1) });
            _Zast("6", bestellbar, new { zast_herst_ausfuehrung = "rot", zast_lieferbar_bis_date = heute.AddDays(12) });

            // Fedas "1" matches "100" but not row 4's "200". "ro" matches rot as either the
            // manufacturer or the supplier variant, but not row 3's blau. Row 5 stopped being
            // orderable yesterday, and row 6 is deliverable only until day 12, before the date on
            // day 15.
            var ergebnis = _Suche(new KatalogArtikelListenSuchParameter { Fedas = "1", Ausfuehrung = "ro", Liefertermin = heute.AddDays(15), CountryId = "DE" });

            Assert.Equal(new[] { "1", "2" }, ergebnis);
        }

        [Fact]
        public void Katalogsuche_EkSetNurWennEsDasSetDerFilialeIst()
        {
            _Zast("1", new { zast_lief_gln = "G", zast_ek_set_nr = "S1" });
            _Zast("2", new { zast_lief_gln = "G", zast_ek_set_nr = "S2" });
            _Zast("3", new { zast_lief_gln = "G" });
            TestDatenbank.FuegeEin("wesk", new { wesk_gln_filiale = "F1", wesk_gln_lieferant = "G", wesk_ekset = "S1" });
            TestDatenbank.FuegeEin("wesk", new { wesk_gln_filiale = "F2", wesk_gln_lieferant = "G", wesk_ekset = "S2" });

            // Customer F1 has set S1 with supplier G, so row 2 with set S2 drops out while row 3
            // without a set stays.
            Assert.Equal(new[] { "1", "3" }, _Suche(new KatalogArtikelListenSuchParameter { LiefHerstGln = "G", CountryId = "DE", KundenIln = "F1" }));
        }

        [Fact]
        public void Bilder_EanInDerListeUndOhneEccVertragNurOhneEcc()
        {
            _Zast("1");
            _Zast("2", new { zast_ecc = 1 });
            _Zast("3");
            var bilder = new ArtikelBildListenImplemantation(new BildErstellerMitBild(), new GlobaleDefinitionen.ZastImplementation());

            // Without a contract, row 2 with zast_ecc 1 is left out. Entries with a leading space
            // or an apostrophe find nothing, and the query must still run.
            Assert.Equal(new[] { "1" }, bilder.HoleBilder(false, new List<string> { "1", " 2", "O'Neil" }).Select(x => x.Ean));
            // With a contract, ECC row 2 comes back as well.
            Assert.Equal(new[] { "1", "2" }, bilder.HoleBilder(true, new List<string> { "1", "2" }).Select(x => x.Ean).OrderBy(x => x));
        }

        [Fact]
        public void SucheKunde_GlnUndNummerGeltenBeide()
        {
            TestDatenbank.FuegeEin("wknd", new { wknd_iln = "K1", wknd_nr = "100" });
            TestDatenbank.FuegeEin("wknd", new { wknd_iln = "K1", wknd_nr = "200" });
            TestDatenbank.FuegeEin("wknd", new { wknd_iln = "K2", wknd_nr = "100" });

            // Only K1/100 meets both conditions, while K1/200 and K2/100 each match just one.
            var kunden = new SucheKundeImplementation().HoleAlleFuer(new ServerParameter(), "K1", "100");

            Assert.Equal(new[] { "K1/100" }, kunden.Select(x => x.wknd_iln + "/" + x.wknd_nr));
        }

        private static void _Lieferant(int key, string gln, string kurz, string name1)
        {
            // Each supplier gets org number key times 10, for example 20 for key 2.
            TestDatenbank.FuegeEin("wlie", new { wlie_key_wlie = key, wlie_gln = gln, wlie_kurz = kurz, wlie_name1 = name1, wlie_org_liefnr = key * 10 });
        }

        private static int[] _Keys(IEnumerable<LieferantenSuche> liste)
        {
            return liste.Select(x => x.ws_key).OrderBy(x => x).ToArray();
        }

        private static void _Zast(string ean, params object[] weitere)
        {
            // The defaults are land DE, catalogue flag 1 and zast_key_wart equal to the EAN as a
            // number, so EANs here must be numeric. The tests rely on objects in weitere
            // overriding these defaults, as row 4's CH does.
            TestDatenbank.FuegeEin("zast", new object[] { new { zast_ean = ean, zast_land = "DE", zast_ist_Verbandskatalog = 1, zast_key_wart = int.Parse(ean) } }.Concat(weitere).ToArray());
        }

        private static string[] _Suche(KatalogArtikelListenSuchParameter suchparameter)
        {
            // No sorting is passed to the search, and the EANs are sorted here instead.
            return new AuswahlArtikelImplementation().HoleAlleFuer(suchparameter, null).Select(x => x.Ean).OrderBy(x => x).ToArray();
        }

        private class SucheLieferantenMitGrenze : SucheLieferantenImplementation
        {
            /// <summary>
            /// Returns a fixed limit of 2, so the cap can be tested on three suppliers.
            /// </summary>
            protected override string _HoleMaxErgebnismengeLieferantenAusDerConfig()
            {
                return "2";
            }
        }

        private class BildErstellerMitBild : IArtikelBildErsteller
        {
            /// <summary>
            /// Gives every found row a one-byte image, so this test needs no image files.
            /// </summary>
            public WebServiceBild FulleAus(Zast zast)
            {
                return new WebServiceBild { Ean = zast.zast_ean, Bild = new byte[1] };
            }
        }
    }
}
