using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// A window-display article (table sfia).
    /// </summary>
    public class Sfia
    {
        public int sfia_key_sfia { get; set; }
        public string sfia_ean { get; set; }
        public DateTime sfia_editdat { get; set; }
    }
}
