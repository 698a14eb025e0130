namespace GlobaleDefinitionen
{
    /// <summary>
    /// An assignment of a supplier to a customer (table wkli).
    /// </summary>
    public class Wkli
    {
        public string wkli_kund_gln { get; set; }
        public string wkli_lief_gln { get; set; }
    }
}
