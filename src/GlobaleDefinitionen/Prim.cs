namespace GlobaleDefinitionen
{
    /// <summary>
    /// The details of a catalogue article, bound to its first position (table prim).
    /// </summary>
    public class Prim
    {
        public ElementStatus Status { get; set; }
        public int prim_key_prip { get; set; }
        public string prim_absatz { get; set; }
        public string prim_branche { get; set; }
        public string prim_erlebnis { get; set; }
        public string prim_form { get; set; }
        public string prim_futter { get; set; }
        public string prim_lagerplatz { get; set; }
        public string prim_memo { get; set; }
        public string prim_sohle { get; set; }
    }
}
