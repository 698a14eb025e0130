namespace GlobaleDefinitionen
{
    /// <summary>
    /// A position of a fixed assortment (table wksp).
    /// </summary>
    public class Wksp
    {
        public int wksp_key_wksk { get; set; }
        public int wksp_key_wart { get; set; }
        public string wksp_ean { get; set; }
        public int wksp_menge { get; set; }
        public decimal? wksp_ek_brutto { get; set; }
    }
}
