namespace GlobaleDefinitionen
{
    /// <summary>
    /// The key pair of a catalogue article.
    /// </summary>
    public class KatalogArtikelSchluessel
    {
        public int KatalogKey { get; set; }
        public int ArtikelKey { get; set; }
    }
}
