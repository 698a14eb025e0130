/*
 * Holds one row of the central article master, bringing catalogue, supplier, manufacturer, price
 * and date data together in one row. ZastImplementation reads it for article searches, optionally
 * joined with wkli on zast_lief_gln. It also uses it for change detection, selecting distinct
 * zast_key_wkat and zast_key_waka pairs.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// One row of the central article master (table zast), one per EAN and catalogue.
    /// </summary>
    public class Zast
    {
        public string zast_ean { get; set; }
        public string zast_bild_name { get; set; }
        public string zast_lief_gln { get; set; }
        public string zast_herst_gln { get; set; }
        public bool zast_manueller_artikel { get; set; }
        public string zast_lief_bestellnr { get; set; }
        public string zast_lief_ausfuehrung { get; set; }
        public string zast_herst_bestellnr { get; set; }
        public string zast_herst_ausfuehrung { get; set; }
        public string zast_eigenschaften { get; set; }
        public string zast_katalognr { get; set; }
        public string zast_katalogbez { get; set; }
        public string zast_katalogsaison { get; set; }
        public string zast_eas { get; set; }
        public string zast_fedas { get; set; }
        /// <summary>
        /// The order and delivery windows are held twice: as strings here and as nullable DateTime
        /// values in the *_date fields below.
        /// </summary>
        public string zast_bestellbar_von { get; set; }
        public string zast_bestellbar_bis { get; set; }
        public string zast_lieferbar_von { get; set; }
        public string zast_lieferbar_bis { get; set; }
        public string zast_lieferterminperiode { get; set; }
        public decimal? zast_ek_brutto { get; set; }
        public decimal? zast_vk_soll { get; set; }
        public decimal? zast_preisspruenge { get; set; }
        public int zast_mbm { get; set; }
        public int zast_vpe { get; set; }
        public int? zast_sortiment { get; set; }
        public string zast_modell { get; set; }
        public string zast_herst_kurzbez { get; set; }
        public string zast_lief_kurzbez { get; set; }
        /// <summary>
        /// HoleGeaenderteKatalogArtikel returns the first two of these keys as KatalogKey and
        /// ArtikelKey.
        /// </summary>
        public int zast_key_wkat { get; set; }
        public int zast_key_waka { get; set; }
        public int zast_key_wart { get; set; }
        public string zast_land { get; set; }
        public string zast_Marke { get; set; }
        public string zast_selviro_artnr { get; set; }
        public DateTime? zast_bestellbar_von_date { get; set; }
        public DateTime? zast_bestellbar_bis_date { get; set; }
        public DateTime? zast_lieferbar_von_date { get; set; }
        public DateTime? zast_lieferbar_bis_date { get; set; }
        /// <summary>
        /// HoleGeaenderteKatalogArtikel compares this field with Operator.GroesserGleich, so a row
        /// whose value equals the given date also counts as changed.
        /// </summary>
        public DateTime? zast_wkat_editdat { get; set; }
        public string zast_ek_set_nr { get; set; }
    }
}
