namespace GlobaleDefinitionen
{
    /// <summary>
    /// A product group of a customer (table wgrp).
    /// </summary>
    public class Wgrp
    {
        public string wgrp_gln { get; set; }
        public string wgrp_bez { get; set; }
        public string wgrp_exakte_eigenschaften { get; set; }
    }
}
