/*
 * Fills in the image of a catalogue article. It picks an image file name, preferring the
 * manufacturer's (GLN and name from Wart) and falling back to the supplier's (GLN from Wkat, name
 * from Waka). It then loads that file through an IBildSkalierer and stores it as JPEG bytes. A
 * name counts only if its GLN is set and the file exists in the folder built from that GLN.
 * Choosing a name also sets _BildPfad, which the loading step then reads, so the name search must
 * run first.
 */
using GlobaleDefinitionen;
using GlobaleDefinitionen.WebService;
using System;
using System.Configuration;
using ElvoNex.Tools;
using System.IO;
using System.Drawing.Imaging;
using System.Drawing;

namespace Implementationen.WebService
{
    public class BildUmsetzer : IUmsetzer
    {
        /// <summary>
        /// The default base folder comes from the BildpfadBasis application setting.
        /// </summary>
        public BildUmsetzer():this(
                new BildPfadErsteller
                {
                    Basispfad = ConfigurationManager.AppSettings["BildpfadBasis"]
                }
                , new DateiBasisOperationen(), new BildSkalierer())
        {}

        public BildUmsetzer(IBildPfadErsteller bildPfadErsteller, IDateiBasisOperationen dateiBasisOperationen, IBildSkalierer bildSkalierer)
        {
            _BildPfadErsteller = bildPfadErsteller;
            _DateiBasisOperationen = dateiBasisOperationen;
            _BildSkalierer = bildSkalierer;
        }

        public void SetzeWerteImKatalogArtikel(KatalogArtikel katalogArtikel, UmsetzerDaten umsetzerDaten)
        {
            katalogArtikel.Bild = _ErstelleKatalogArtikelBild(umsetzerDaten);
        }

        private KatalogArtikelBild _ErstelleKatalogArtikelBild(UmsetzerDaten umsetzerDaten)
        {
            var katalogArtikelBild = new KatalogArtikelBild()
            {
                Name = _ErmittleArtikelBildnameAus(umsetzerDaten)
            };

            // An empty name leaves Bild unset, so an article without a valid image still gets a
            // KatalogArtikelBild with an empty Name.
            if (!string.IsNullOrEmpty(katalogArtikelBild.Name))
            {
                // _BildPfad here is the folder of the GLN that produced the name. The manufacturer
                // check sets it first. The supplier check overwrites it only when it runs with a
                // non-empty GLN, and that is also the only case in which the supplier check can
                // return a name.
                var kompletterBildpfad = _DateiBasisOperationen.FuegeZusammen(_BildPfad, katalogArtikelBild.Name);
                // The scaled image is disposed when the block ends, after its JPEG bytes have been
                // copied out.
                using (var bild = _BildSkalierer.VerkleinereBild(kompletterBildpfad, 640, 480, 20971520))
                {
                    katalogArtikelBild.Bild = _ErstelleBild(bild);
                }
            }

            return katalogArtikelBild;
        }

        private string _ErmittleArtikelBildnameAus(UmsetzerDaten umsetzerDaten)
        {
            var bildNameVomHersteller = _ErmittleDenBildnamenDesHerstellers(umsetzerDaten);

            if (string.IsNullOrEmpty(bildNameVomHersteller))
            {
                return _ErmittleDenBildnamenDesLieferanten(umsetzerDaten);
            }

            return bildNameVomHersteller;
        }

        private string _ErmittleDenBildnamenDesHerstellers(UmsetzerDaten umsetzerDaten)
        {
            return _ErmittleDenBildnamenFuer(umsetzerDaten.Wart.wart_gln, umsetzerDaten.Wart.wart_bildname);
        }    
        
        private string _ErmittleDenBildnamenDesLieferanten(UmsetzerDaten umsetzerDaten)
        {
            return _ErmittleDenBildnamenFuer(umsetzerDaten.Wkat.wkat_gln, umsetzerDaten.Waka.waka_bildname);
        }

        private string _ErmittleDenBildnamenFuer(string gln, string bildname)
        {
            // Without a GLN there is no folder and no image, so the supplier image is the fallback.
            if (string.IsNullOrEmpty(gln))
            {
                return string.Empty;
            }
            _SetzeBildPfadFuer(gln);

            if (!_IstArtikelBildGueltig(bildname))
            {
                return string.Empty;
            }

            return bildname;
        }

        private bool _IstArtikelBildGueltig(string bildName)
        {
            return !string.IsNullOrEmpty(bildName) && _DateiBasisOperationen.ExistiertDieDateiImVerzeichnis(_BildPfad, bildName);
        }

        private void _SetzeBildPfadFuer(string gln)
        {
            _BildPfad = _BildPfadErsteller.ErstelleBildpfad(gln);
        }

        /// <summary>
        /// A null image from the scaler gives null bytes. Any other image is encoded as JPEG,
        /// whatever its source format.
        /// </summary>
        private static byte[] _ErstelleBild(Image bild)
        {
            if (bild == null)
            {
                return null;
            }

            MemoryStream ms = new MemoryStream();
            bild.Save(ms, ImageFormat.Jpeg);

            return ms.ToArray();
        }



        internal Func<Image, byte[]> _ByteArrayFromImage = bild => _ErstelleBild(bild);

        private readonly IBildPfadErsteller _BildPfadErsteller;
        private readonly IDateiBasisOperationen _DateiBasisOperationen;
        private readonly IBildSkalierer _BildSkalierer;
        private string _BildPfad;
    }
}
