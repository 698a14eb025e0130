namespace GlobaleDefinitionen.WebService
{
    /// <summary>
    /// A position of a fixed assortment.
    /// </summary>
    public class KatalogFestsortimentPosition
    {
        public string Ean { get; set; }
        public int Menge { get; set; }
        public int PosRef { get; set; }
        public decimal? ReduzierterEk { get; set; }
    }
}
