/*
 * Holds one supplier's identity, address, contact and tax data as plain strings. Its fields mirror
 * Wlie's columns field for field, except for the key, which has no counterpart here.
 */
namespace GlobaleDefinitionen.WebService
{
    /// <summary>
    /// A supplier.
    /// </summary>
    public class WsLieferant
    {
        public string GLN { get; set; }
        public string KurzBez { get; set; }
        /// <summary>
        /// A string here, while Wlie.wlie_org_liefnr is an int, so a copy from there must convert
        /// the number to text.
        /// </summary>
        public string LieferantenNr { get; set; }
        public string Name1 { get; set; }
        public string Name2 { get; set; }
        public string Strasse { get; set; }
        public string HausNr { get; set; }
        public string Plz { get; set; }
        public string Ort { get; set; }
        public string Land { get; set; }
        public string Sprache { get; set; }
        public string Telefon { get; set; }
        public string Fax { get; set; }
        public string Web { get; set; }
        public string UstId { get; set; }
        public string Waehrung { get; set; }
    }
}
