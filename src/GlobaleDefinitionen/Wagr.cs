namespace GlobaleDefinitionen
{
    /// <summary>
    /// A size of a base article (table wagr).
    /// </summary>
    public class Wagr
    {
        public int wagr_key_wart { get; set; }
        public string wagr_ean { get; set; }
        public string wagr_groesse { get; set; }
        public string wagr_groesse_fedas { get; set; }
        public int? wagr_pos_ref { get; set; }
    }
}
