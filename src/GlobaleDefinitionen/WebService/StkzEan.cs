using System;

namespace GlobaleDefinitionen.WebService
{
    /// <summary>
    /// The assortment code of an EAN and when it changed (table stkzean).
    /// </summary>
    public class StkzEan
    {
        public string Ean { get; set; }
        public string Sortimentskennzeichen { get; set; }
        public DateTime Geaendert { get; set; }
    }
}
