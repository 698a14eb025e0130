namespace GlobaleDefinitionen.WebService
{
    /// <summary>
    /// The value-added tax of a catalogue article.
    /// </summary>
    public class KatalogArtikelMwSt
    {
        public string Typ { get; set; }
        public decimal Wert { get; set; }
    }
}
