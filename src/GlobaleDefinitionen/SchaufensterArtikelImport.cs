using System.Collections.Generic;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// The window-display articles of one run.
    /// </summary>
    public class SchaufensterArtikelImport
    {
        public List<Sfia> ArtikelListe { get; set; }
    }
}
