/*
 * Holds one price row. It identifies its article through a catalogue key, an article key and an
 * EAN.
 */
namespace GlobaleDefinitionen
{
    /// <summary>
    /// A price of a catalogue article (table wkpr).
    /// </summary>
    public class Wkpr
    {
        public int wkpr_key_wkat { get; set; }
        public int wkpr_key_waka { get; set; }
        public string wkpr_ean { get; set; }
        /// <summary>
        /// The prices and the tax percentage are nullable, so a missing amount stays null instead
        /// of 0. wkpr_mwst_kz is a plain int.
        /// </summary>
        public decimal? wkpr_ek_brutto { get; set; }
        public string wkpr_ek_waer { get; set; }
        public decimal? wkpr_vk_soll { get; set; }
        public string wkpr_vk_waer { get; set; }
        public int wkpr_mwst_kz { get; set; }
        public decimal? wkpr_mwst_proz { get; set; }
    }
}
