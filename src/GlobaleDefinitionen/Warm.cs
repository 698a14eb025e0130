namespace GlobaleDefinitionen
{
    /// <summary>
    /// The extra properties of a manual base article (table warm).
    /// </summary>
    public class Warm
    {
        public int warm_key_wart { get; set; }
        public string warm_absatz { get; set; }
        public string warm_branche { get; set; }
        public string warm_erlebnis { get; set; }
        public string warm_form { get; set; }
        public string warm_futter { get; set; }
        public string warm_lagerplatz { get; set; }
        public string warm_sohle { get; set; }
        public string warm_memo { get; set; }
    }
}
