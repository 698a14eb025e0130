namespace GlobaleDefinitionen.WebService
{
    /// <summary>
    /// A size of a manual article.
    /// </summary>
    public class ManuellerArtikelGroesse
    {
        public string Ean { get; set; }
        public string Groesse { get; set; }
        public decimal VkSoll { get; set; }
        public decimal EkBrutto { get; set; }
        public string Waehrung { get; set; }
    }
}
