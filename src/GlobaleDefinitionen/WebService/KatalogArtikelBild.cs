namespace GlobaleDefinitionen.WebService
{
    /// <summary>
    /// The image of a catalogue article.
    /// </summary>
    public class KatalogArtikelBild
    {
        public string Name { get; set; }
        public byte[] Bild { get; set; }
    }
}
