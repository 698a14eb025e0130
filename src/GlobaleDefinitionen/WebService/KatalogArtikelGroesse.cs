namespace GlobaleDefinitionen.WebService
{
    /// <summary>
    /// A size of a catalogue article.
    /// </summary>
    public class KatalogArtikelGroesse
    {
        public string Ean { get; set; }
        public string FedasGroesse { get; set; }
        public string Groesse { get; set; }
        public int PosRef { get; set; }
    }
}
