/*
 * Holds one row of wlie. WlieImplementation orders rows by wlie_kurz for the capped search list
 * and by wlie_key_wlie for the full filtered list.
 */
namespace GlobaleDefinitionen
{
    /// <summary>
    /// A supplier (table wlie).
    /// </summary>
    public class Wlie
    {
        public int wlie_key_wlie { get; set; }
        public string wlie_gln { get; set; }
        public string wlie_kurz { get; set; }
        public string wlie_name1 { get; set; }
        public string wlie_name2 { get; set; }
        /// <summary>
        /// An int, unlike WsLieferant.LieferantenNr, so copying it there needs a conversion to
        /// text.
        /// </summary>
        public int wlie_org_liefnr { get; set; }
        public string wlie_strasse { get; set; }
        public string wlie_hausnr { get; set; }
        public string wlie_plz { get; set; }
        public string wlie_ort { get; set; }
        public string wlie_land { get; set; }
        public string wlie_sprache { get; set; }
        public string wlie_telefon { get; set; }
        public string wlie_fax { get; set; }
        public string wlie_web { get; set; }
        public string wlie_ustid { get; set; }
        public string wlie_waehrung { get; set; }
    }
}
