/*
 * Builds the image payload for one article: the article's GLN selects an image folder, and a full
 * image and a scaled small one are loaded from it and returned as JPEG bytes together with the
 * EAN. The constructor writes the configured base path into the path creator before any path is
 * built from it. Load failures are logged and turn into null bytes rather than exceptions.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using ElvoNex;
using ElvoNex.Tools;
using GlobaleDefinitionen;

namespace Implementationen.WebService
{
    public class ArtikelBildErsteller : IArtikelBildErsteller
    {
        private readonly IBildPfadErsteller _PfadErsteller;
		private readonly IDateiBasisOperationen _Datei;
        private readonly IBildSkalierer _BildSkalierer;
        public ArtikelBildErsteller(IBildPfadErsteller pfadErsteller) : this(pfadErsteller, new DateiBasisOperationen(), new BildSkalierer()) { }
        public Func<string, Image> HoleBildAus = bildname => Image.FromFile(bildname);
		internal Func<Image, byte[]> _ByteArrayFromImage = i => _ErstelleBild(i);
        public ArtikelBildErsteller(IBildPfadErsteller pfadErsteller, IDateiBasisOperationen datei, IBildSkalierer bildSkalierer)
        {
	        _Datei = datei;
	        _BildSkalierer = bildSkalierer;
        	_PfadErsteller = pfadErsteller;
            _PfadErsteller.Basispfad = ConfigurationManager.AppSettings["BildpfadBasis"];
        }

	    /// <summary>
	    /// The loader runs once per size with the same name and GLN, so either image can be null on
	    /// its own.
	    /// </summary>
	    public WebServiceBild FulleAus(GlobaleDefinitionen.Zast zast)
	    {
			return new WebServiceBild
			{
				Ean = zast.zast_ean,
				Bild = _LadeBilddatei(zast.zast_bild_name, _ErmittleDieGln(zast), false),
				BildKlein = _LadeBilddatei(zast.zast_bild_name, _ErmittleDieGln(zast), true)
			};
			
	    }

	    private string _ErmittleDieGln(GlobaleDefinitionen.Zast zast)
	    {
			// Unless the manual flag is exactly false, the manufacturer GLN selects the folder.
			if (zast.zast_manueller_artikel == false)
			    return zast.zast_lief_gln;

			return zast.zast_herst_gln;
		}

	    private byte[] _LadeBilddatei(string bildname, string gln, bool klein)
	    {
	        if (string.IsNullOrEmpty(bildname))
	            return null;
            
            byte[] bilddaten = null;
		    string dateiname = null;
		    try
		    {
				string bildpfad = _PfadErsteller.ErstelleBildpfad(gln);
				// Prefixing 'klein' places the small image in a subfolder: folder X and name a.jpg
				// give X\klein\a.jpg.
				if(klein)
					bildname = Path.Combine("klein", bildname);
			    dateiname = Path.Combine(bildpfad, bildname);
			    if (string.IsNullOrEmpty(bildname) == false && _Datei.ExistiertDieDatei(dateiname))
			    {
				    // Only the small image goes through the scaler, with fixed arguments; the
				    // large one is read as stored and re-encoded.
				    using (Image bild = klein ? _BildSkalierer.VerkleinereBild(dateiname, 640, 480, 1048576) : HoleBildAus(dateiname))
				    {
					    bilddaten = _ErstelleBild(bild);
				    }
			    }
			    
		    }
		    catch (Exception ex)
		    {
				if (dateiname == null)
					dateiname = "NULL";
			    LogSchreiber.SchreibeLogEintrag(LogLevel.Error, "Fehler beim Bildladen. Pfad: " + dateiname, "--", "IPOS", ex);
			    bilddaten = null;
		    }

			return bilddaten;
		}

		private static byte[] _ErstelleBild(Image bild)
		{
			if (bild == null)
				return null;

			MemoryStream stream = new MemoryStream();
			bild.Save(stream, ImageFormat.Jpeg);
			return stream.ToArray();
		}
    }
}
