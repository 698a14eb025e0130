/*
 * Maps one row of table prip. PricatImplementation writes each prip_-prefixed property as a
 * column, and adds prip_key_prik, the new header's key, which is not a property of this class.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// A position of a catalogue, one per size (table prip).
    /// </summary>
    public class Prip
    {
        /// <summary>
        /// Status has no prip_ prefix, so the insert leaves it out.
        /// </summary>
        public ElementStatus Status { get; set; }
        /// <summary>
        /// prip_key_prip is inserted as it is set; Speichere does not use the ids that the position
        /// inserts return.
        /// </summary>
        public int prip_key_prip { get; set; }
        /// <summary>
        /// Prices and the VAT rate are decimal; when unset they are written as zero.
        /// </summary>
        public decimal prip_vk_soll { get; set; }
        public string prip_vk_waer { get; set; }
        public decimal prip_ek_brutto { get; set; }
        public string prip_ek_waer { get; set; }
        public string prip_ean { get; set; }
        public string prip_fedas_groesse { get; set; }
        public string prip_lief_groesse { get; set; }
        public string prip_beschreibung { get; set; }
        public bool prip_bestelleinheit { get; set; }
        public bool prip_nachlieferung { get; set; }
        public bool prip_nos_aktiv { get; set; }
        public string prip_bildname { get; set; }
        public bool prip_fakturiereinheit { get; set; }
        public int prip_mindestbestellmenge { get; set; }
        /// <summary>
        /// Five packing-unit quantities; any left unset is inserted as zero.
        /// </summary>
        public int prip_vpe1 { get; set; }
        public int prip_vpe2 { get; set; }
        public int prip_vpe3 { get; set; }
        public int prip_vpe4 { get; set; }
        public int prip_vpe5 { get; set; }
        public DateTime prip_anlagedatum { get; set; }
        public string prip_aktion { get; set; }
        public string prip_artikelname { get; set; }
        public string prip_fedas_gg { get; set; }
        public string prip_gln_hersteller { get; set; }
        public string prip_herst_artnr { get; set; }
        public string prip_lief_artnr { get; set; }
        public string prip_lief_farbe { get; set; }
        public string prip_lief_farbe_bez { get; set; }
        public string prip_eas_farbe { get; set; }
        public string prip_lief_gg { get; set; }
        public string prip_material_id { get; set; }
        public string prip_lief_material { get; set; }
        public string prip_lief_weite { get; set; }
        public string prip_marke { get; set; }
        public decimal prip_mwst_proz { get; set; }
        /// <summary>
        /// A short, so a year read from the column must lie between -32768 and 32767, or
        /// Convert.ChangeType throws OverflowException.
        /// </summary>
        public short prip_saison_jahr { get; set; }
        public string prip_saison_parameter { get; set; }
        public string prip_wgru_eas { get; set; }
        public string prip_wgru_fedas { get; set; }
        /// <summary>
        /// These dates are not nullable, so an unset one is inserted as DateTime.MinValue.
        /// </summary>
        public DateTime prip_lieferbar_von { get; set; }
        public DateTime prip_lieferbar_bis { get; set; }
        public DateTime prip_bestellbar_von { get; set; }
        public DateTime prip_bestellbar_bis { get; set; }
        public string prip_ursprungsland { get; set; }
    }
}
