namespace GlobaleDefinitionen.WebService
{
    /// <summary>
    /// A price of a catalogue article.
    /// </summary>
    public class KatalogArtikelPreis
    {
        public string Ean { get; set; }
        public decimal Ek { get; set; }
        public decimal Vk { get; set; }
        public string EkWaehrung { get; set; }
        public string VkWaehrung { get; set; }
    }
}
