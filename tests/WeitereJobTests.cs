/*
 * Exercises further service operations against rows inserted through TestDatenbank and checks the
 * results either from return values or by reading the tables back. xUnit creates the class anew
 * for each test, so the constructor empties every table these tests touch before each one. That
 * way no test depends on another test's rows. Only the image test works on the file system, in a
 * bilder folder under the current directory.
 */
using System;
using System.IO;
using System.Linq;
using GlobaleDefinitionen.WebService;
using Implementationen.WebService.ExportManuelleArtikel;
using Implementationen.WebService.Host;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// The jobs without a catalogue article, through the service's operations.
    /// </summary>
    public class WeitereJobTests
    {
        private readonly WebServiceDienst _Dienst = new WebServiceDienst();

        public WeitereJobTests()
        {
            TestDatenbank.Leere("zast", "wlie", "sfia", "stkzean", "wknd", "wgrp", "prik", "prip", "prim");
        }

        [Fact]
        public void GeaenderteKatalogArtikelSeitDatum()
        {
            TestDatenbank.FuegeEin("zast", new { zast_key_wkat = 1, zast_key_waka = 5, zast_wkat_editdat = new DateTime(2026, 6, 1) });
            // The duplicate row and the row older than the cutoff check that the result lists each
            // key pair once and only for changes after 2026-01-31.
            TestDatenbank.FuegeEin("zast", new { zast_key_wkat = 1, zast_key_waka = 5, zast_wkat_editdat = new DateTime(2026, 6, 1) });
            TestDatenbank.FuegeEin("zast", new { zast_key_wkat = 2, zast_key_waka = 7, zast_wkat_editdat = new DateTime(2025, 6, 1) });

            var schluessel = _Dienst.HoleGeaenderteKatalogArtikel("2026-01-31");

            Assert.Equal(new[] { "1/5" }, schluessel.Select(x => x.KatalogKey + "/" + x.ArtikelKey));
        }

        [Fact]
        public void LieferantenSucheUndLieferantenZuKeys()
        {
            TestDatenbank.FuegeEin("wlie", new { wlie_key_wlie = 42, wlie_gln = "4012345000009", wlie_kurz = "Muster", wlie_name1 = "Muster Sport GmbH", wlie_org_liefnr = 815, wlie_ort = "Hagen" });

            // Lowercase "sport" finds "Muster Sport GmbH", so the search matches part of the name
            // despite the differing case; the number comes back as text from wlie_org_liefnr.
            Assert.Equal("815", _Dienst.SucheLieferanten(new LieferantenSuchParameter { LieferantenName = "sport" }).Single().LieferantenNr);
            Assert.Equal("Hagen", _Dienst.HoleLieferanten(new[] { 42 }).Single().Ort);
        }

        [Fact]
        public void SchaufensterArtikelUndSortimentskennzeichenSeitDemLetztenLauf()
        {
            TestDatenbank.FuegeEin("sfia", new { sfia_key_sfia = 1, sfia_ean = "111", sfia_editdat = new DateTime(2026, 1, 1) });
            TestDatenbank.FuegeEin("sfia", new { sfia_key_sfia = 2, sfia_ean = "222", sfia_editdat = new DateTime(2026, 6, 1) });
            TestDatenbank.FuegeEin("stkzean", new { Ean = "111", Sortimentskennzeichen = "A", Geaendert = new DateTime(2026, 1, 1) });
            TestDatenbank.FuegeEin("stkzean", new { Ean = "222", Sortimentskennzeichen = "B", Geaendert = new DateTime(2026, 6, 1) });
            // The last run falls between the two change dates, so only the June rows, EAN 222,
            // count as new.
            var letzterLauf = new DateTime(2026, 3, 1);

            Assert.Equal(new[] { "222" }, _Dienst.HoleSchaufensterArtikel(letzterLauf).ArtikelListe.Select(x => x.sfia_ean));
            Assert.Equal(new[] { "222/B" }, _Dienst.HoleNeueSortimentskennzeichen(letzterLauf).Select(x => x.Ean + "/" + x.Sortimentskennzeichen));
        }

        [Fact]
        public void ManuelleArtikelAlsKatalogJeGruppe_UnbekanntesJzKzSpeichertNichts()
        {
            TestDatenbank.FuegeEin("wknd", new { wknd_iln = "4000000000100", wknd_nr = "100", wknd_darf = 1, wknd_land = "DE" });
            TestDatenbank.FuegeEin("wgrp", new { wgrp_gln_kunde = "4000000000100", wgrp_gln = "G1", wgrp_bez = "Schuhe " });
            TestDatenbank.FuegeEin("wgrp", new { wgrp_gln_kunde = "4000000000100", wgrp_gln = "G2", wgrp_bez = "Taschen" });
            // The GLN and the customer number reach the service encrypted, in the form the client
            // sends them.
            var gln = TestDatenbank.Verschluessele("4000000000100");
            var nr = TestDatenbank.Verschluessele("100");

            // An unknown JzKz value must throw before anything is written, and the empty prik
            // table checks this.
            Assert.Throws<Exception>(() => _Dienst.SpeichereManuelleArtikel(gln, nr, new[] { _ManuellerArtikel("7") }));
            Assert.Equal(0L, TestDatenbank.Lies("SELECT COUNT(*) FROM prik"));

            _Dienst.SpeichereManuelleArtikel(gln, nr, new[] { _ManuellerArtikel("2") });

            // JzKz 2 saves one catalogue per group of the customer. The supplier GLN is the group
            // GLN, the catalogue number starts with the trimmed group name before its first
            // underscore, and the country comes from wknd_land.
            Assert.Equal("G1/Schuhe/DE,G2/Taschen/DE", TestDatenbank.Lies("SELECT GROUP_CONCAT(prik_gln_lieferant, '/', SUBSTRING_INDEX(prik_katalognr, '_', 1), '/', prik_verkaufsland ORDER BY prik_gln_lieferant) FROM prik"));
            // Four price rows follow from two catalogues times two sizes, and each catalogue gets
            // one memo carrying the Beschreibung text.
            Assert.Equal("HW,HW,HW,HW", TestDatenbank.Lies("SELECT GROUP_CONCAT(prip_saison_parameter) FROM prip JOIN prik ON prik_key_prik = prip_key_prik"));
            Assert.Equal("Bequem,Bequem", TestDatenbank.Lies("SELECT GROUP_CONCAT(prim_memo) FROM prim JOIN prik ON prik_key_prik = prim_key_prik"));

            var ersteller = new GruppenKatalogErsteller();
            Assert.NotNull(ersteller.Erstelle(new GlobaleDefinitionen.ServerParameter(), "4000000000100", new[] { _ManuellerArtikel("2") }));
            // With no articles the creator returns null instead of an empty catalogue.
            Assert.Null(ersteller.Erstelle(new GlobaleDefinitionen.ServerParameter(), "4000000000100", new ManuellerArtikel[0]));
        }

        [Fact]
        public void BildGanzUndKlein_NichtAusserhalbDesBildordners()
        {
            // Removing H1 first keeps files from an earlier run from passing the checks.
            var basis = Path.GetFullPath("bilder");
            if (Directory.Exists(Path.Combine(basis, "H1")))
            {
                Directory.Delete(Path.Combine(basis, "H1"), true);
            }

            _Dienst.SpeichereBild(new ManuellerArtikelBild { Hersteller = "H1", Bildname = "b.jpg", Bild = new byte[] { 1, 2, 3 } });
            // A name that climbs out of the folder must be written neither above the image folder
            // nor flattened into H1.
            _Dienst.SpeichereBild(new ManuellerArtikelBild { Hersteller = "H1", Bildname = "../../aussen.jpg", Bild = new byte[] { 4 } });

            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(Path.Combine(basis, "H1", "b.jpg")));
            // The small copy under klein holds the same three bytes as the original.
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(Path.Combine(basis, "H1", "klein", "b.jpg")));
            Assert.False(File.Exists(Path.Combine(basis, "aussen.jpg")));
            Assert.False(File.Exists(Path.Combine(basis, "H1", "aussen.jpg")));
        }

        private static ManuellerArtikel _ManuellerArtikel(string jzKz)
        {
            // Every test article has two sizes with equal prices; only the JzKz value varies
            // between calls.
            return new ManuellerArtikel
            {
                BildnameWebService = "schuh.jpg",
                Eigenschaften = new[] { _Eigenschaft(GlobaleDefinitionen.Artikeleigenschaft.JzKz, jzKz), _Eigenschaft(GlobaleDefinitionen.Artikeleigenschaft.Saison, "2026"),
                    _Eigenschaft(GlobaleDefinitionen.Artikeleigenschaft.UmsatzsteuerProzent, "19"), _Eigenschaft(GlobaleDefinitionen.Artikeleigenschaft.Beschreibung, "Bequem") }.ToList(),
                Groessen = new[] { new ManuellerArtikelGroesse { Ean = "1", Groesse = "42", VkSoll = 50m, EkBrutto = 25m, Waehrung = "EUR" }, new ManuellerArtikelGroesse { Ean = "2", Groesse = "43", VkSoll = 50m, EkBrutto = 25m, Waehrung = "EUR" } }.ToList()
            };
        }

        private static KatalogArtikelEigenschaft _Eigenschaft(GlobaleDefinitionen.Artikeleigenschaft eigenschaft, string wert)
        {
            // Each id is the enum's integer value as text.
            return new KatalogArtikelEigenschaft { Id = ((int)eigenschaft).ToString(), Wert = wert };
        }
    }
}
