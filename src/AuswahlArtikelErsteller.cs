/*
 * Turns one catalog record into an AuswahlArtikel by copying its fields and attaching a JPEG
 * thumbnail taken from the 'klein' subfolder of the article's image folder. The folder is chosen
 * by GLN: the supplier GLN for regular articles, the manufacturer GLN for manual ones. Path
 * creation and image loading run in separate try blocks, so each kind of failure is logged with
 * its own message and yields a null image while the other fields are still filled.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using ElvoNex;
using GlobaleDefinitionen;

namespace Implementationen.WebService
{
    public class AuswahlArtikelErsteller : IAuswahlArtikelErsteller
    {
        /// <summary>
        /// Replaceable image loader; the thumbnail is read from disk as stored, without scaling,
        /// and only re-encoded as JPEG.
        /// </summary>
        public Func<string, Image> _HoleBildAus = bildname => Image.FromFile(bildname);

        public const short ThumbnailGroesse = 150;
        private readonly IBildPfadErsteller _PfadErsteller;
        private readonly IDateiBasisOperationen _Datei;

        public AuswahlArtikelErsteller(IBildPfadErsteller pfadErsteller, IDateiBasisOperationen datei)
        {
            _PfadErsteller = pfadErsteller;
            _Datei = datei;
        }

        #region IAuswahlArtikelErsteller Member

        /// <summary>
        /// Chains to the main constructor with a default DateiBasisOperationen instance.
        /// </summary>
        public AuswahlArtikelErsteller(IBildPfadErsteller pfadErsteller)
            : this(pfadErsteller, new DateiBasisOperationen())
        {
            _PfadErsteller = pfadErsteller;
        }

        public GlobaleDefinitionen.AuswahlArtikel FuelleEinenAuswahlArtikel(GlobaleDefinitionen.Zast zast)
        {
            // Nullable purchase price, selling price, price steps and assortment fall back to
            // zero; every other field is copied as it is, nulls included.
            var result = new GlobaleDefinitionen.AuswahlArtikel
                   {
                       BestellNrLieferant = zast.zast_lief_bestellnr,
                       AusfuehrungLieferant = zast.zast_lief_ausfuehrung,
                       BestellNrHersteller = zast.zast_herst_bestellnr,
                       AusfuehrungHersteller = zast.zast_herst_ausfuehrung,
                       LieferantenGln = zast.zast_lief_gln,
                       HerstellerGln = zast.zast_herst_gln,
                       Eigenschaften = zast.zast_eigenschaften,
                       KatalogNr = zast.zast_katalognr,
                       KatalogBez = zast.zast_katalogbez,
                       KatalogSaison = zast.zast_katalogsaison,
                       EAS = zast.zast_eas,
                       FEDAS = zast.zast_fedas,
                       BestellbarVon = zast.zast_bestellbar_von,
                       BestellbarBis = zast.zast_bestellbar_bis,
                       LieferbarVon = zast.zast_lieferbar_von,
                       LieferbarBis = zast.zast_lieferbar_bis,
                       Lieferterminperiode = zast.zast_lieferterminperiode,
                       EkBrutto = zast.zast_ek_brutto ?? 0.00M,
                       VkSoll = zast.zast_vk_soll ?? 0.00M,
                       PS = zast.zast_preisspruenge ?? 0,
                       MBM = zast.zast_mbm,
                       VPE = zast.zast_vpe,
                       Sortiment = zast.zast_sortiment ?? 0,
                       Model = zast.zast_modell,
                       Ean = zast.zast_ean,
                       HerstellerKurzBez = zast.zast_herst_kurzbez,
                       LieferantenKurzBez = zast.zast_lief_kurzbez,
                       KatalogKey = zast.zast_key_wkat,
                       ArtikelKey = zast.zast_key_waka,
                       ManuellerArtikel = zast.zast_manueller_artikel,
                       Land = zast.zast_land,
                       HandelsmarkenBez = zast.zast_Marke,
                       SelviroArtNr = zast.zast_selviro_artnr,
                       BestellbarVonDate = zast.zast_bestellbar_von_date,
                       BestellbarBisDate = zast.zast_bestellbar_bis_date,
                       LieferbarVonDate = zast.zast_lieferbar_von_date,
                       LieferbarBisDate = zast.zast_lieferbar_bis_date
                   };
            // The change date is assigned only when present; otherwise the AuswahlArtikel keeps
            // the value it was created with.
            if (zast.zast_wkat_editdat != null)
            {
                result.LetzeArtikelaenderung = zast.zast_wkat_editdat;
            }
            // The GLN is read from the already filled result, which holds the same GLN and
            // manual-flag values as the record.
            result.Bild = _LadeBilddatei(zast.zast_bild_name, _ErmittleDieGln(result));

            return result;
        }

        private static string _ErmittleDieGln(AuswahlArtikel artikel)
        {
            // Unless ManuellerArtikel is exactly false, the manufacturer GLN is used.
            if (artikel.ManuellerArtikel == false)
                return artikel.LieferantenGln;

            return artikel.HerstellerGln;
        }

        private byte[] _LadeBilddatei(string bildname, string gln)
        {
            // Articles without an image name get no image and no log entry.
            if (string.IsNullOrEmpty(bildname))
                return null;

            byte[] bilddaten = null;
            var dateiname = string.Empty;
            string bildpfad;
            try
            {
                bildpfad = _PfadErsteller.ErstelleBildpfad(gln);
                // The small image lies in the "klein" subfolder; Path.Combine appends the image
                // name to it.
                bildpfad = Path.Combine(bildpfad, "klein");
            }
            catch (Exception ex)
            {
                // A failure while resolving the folder ends the method here, which also ensures
                // bildpfad is assigned before the second block runs.
                LogSchreiber.SchreibeLogEintrag(LogLevel.Error, "Fehler beim Bildladen-Bildpfad erstellen.", "--", "IPOS", ex);
                return null;
            }

            try
            {
                // For folder X and name a.jpg this yields X\klein\a.jpg.
                dateiname = Path.Combine(bildpfad, bildname);

                // A missing file is not treated as an error: the method returns null without
                // logging.
                if (string.IsNullOrEmpty(bildname) == false && _Datei.ExistiertDieDatei(dateiname))
                {
                    // The using block disposes the loaded Image once it has been encoded.
                    using (var bild = _HoleBildAus(dateiname))
                    {
                        bilddaten = _ErstelleMiniaturBild(bild);
                    }
                }

            }
            catch (Exception ex)
            {
                // Adds the folder and image name to the log text; dateiname stays empty in the
                // message if Path.Combine itself threw.
                string debuginfo = string.Empty;
                if (bildpfad != null
                    && bildname != null)
                    debuginfo = string.Format("Pfad: {0} Bildname: {1}", bildpfad, bildname);
                

                LogSchreiber.SchreibeLogEintrag(LogLevel.Error, "Fehler beim Bildladen. " + dateiname + " - " + debuginfo, "--", "IPOS", ex);
                bilddaten = null;
            }

            return bilddaten;
        }

        private static byte[] _ErstelleMiniaturBild(Image bild)
        {
            if (bild == null)
                return null;

            MemoryStream stream = new MemoryStream();
            bild.Save(stream, ImageFormat.Jpeg);
            return stream.ToArray();
        }

        #endregion
    }
}
