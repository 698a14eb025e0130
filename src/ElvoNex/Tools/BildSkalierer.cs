using System;
using System.Drawing;
using System.IO;

namespace ElvoNex.Tools
{
    public class BildSkalierer : IBildSkalierer
    {
        /// <summary>
        /// Loads the file and scales it down proportionally to fit breite x hoehe; a file of more
        /// than grenze bytes is not loaded and gives null.
        /// </summary>
        public Image VerkleinereBild(string dateiname, int breite, int hoehe, long grenze)
        {
            if (new FileInfo(dateiname).Length > grenze)
            {
                return null;
            }

            using (var bild = Image.FromFile(dateiname))
            {
                var faktor = Math.Min(1.0, Math.Min((double)breite / bild.Width, (double)hoehe / bild.Height));
                return new Bitmap(bild, Math.Max(1, (int)(bild.Width * faktor)), Math.Max(1, (int)(bild.Height * faktor)));
            }
        }
    }
}
