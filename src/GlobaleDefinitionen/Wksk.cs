namespace GlobaleDefinitionen
{
    /// <summary>
    /// A fixed assortment of a catalogue article (table wksk).
    /// </summary>
    public class Wksk
    {
        public int wksk_key_wksk { get; set; }
        public int wksk_key_wkat { get; set; }
        public int wksk_key_waka { get; set; }
        public int wksk_key_wart { get; set; }
        public string wksk_ean { get; set; }
        public decimal wksk_gesamtmenge { get; set; }
        public decimal? wksk_ek_brutto_gesamt { get; set; }
    }
}
