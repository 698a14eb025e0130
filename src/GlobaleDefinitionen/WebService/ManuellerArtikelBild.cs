namespace GlobaleDefinitionen.WebService
{
    /// <summary>
    /// The image of a manual article, stored under its manufacturer.
    /// </summary>
    public class ManuellerArtikelBild
    {
        public string Hersteller { get; set; }
        public string Bildname { get; set; }
        public byte[] Bild { get; set; }
    }
}
