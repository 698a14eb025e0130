namespace GlobaleDefinitionen
{
    /// <summary>
    /// A purchase set of a store (table wesk).
    /// </summary>
    public class Wesk
    {
        public string wesk_gln_filiale { get; set; }
        public string wesk_gln_lieferant { get; set; }
        public string wesk_ekset { get; set; }
    }
}
