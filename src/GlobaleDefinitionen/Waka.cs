/*
 * Holds one row of table waka as plain properties. WakaImplementation reads these rows with SELECT
 * *, filtered by waka_key_wkat and ordered by waka_key_waka.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// An article of a catalogue (table waka).
    /// </summary>
    public class Waka
    {
        public int waka_key_wkat { get; set; }
        public int waka_key_waka { get; set; }
        public int waka_key_wart { get; set; }
        public string waka_artnr { get; set; }
        public string waka_bez { get; set; }
        public string waka_bildname { get; set; }
        public string waka_farbe { get; set; }
        public string waka_farb_bez { get; set; }
        public string waka_material { get; set; }
        public string waka_material_bez { get; set; }
        /// <summary>
        /// waka_vpe1 to waka_vpe6 are six separate non-nullable ints, so an unset one holds 0
        /// rather than null.
        /// </summary>
        public int waka_vpe1 { get; set; }
        public int waka_vpe2 { get; set; }
        public int waka_vpe3 { get; set; }
        public int waka_vpe4 { get; set; }
        public int waka_vpe5 { get; set; }
        public int waka_vpe6 { get; set; }
        public int waka_mindestbestellmenge { get; set; }
        public bool waka_nos_faehig { get; set; }
        public bool waka_displayartikel { get; set; }
        /// <summary>
        /// These two are nullable, unlike the int and bool columns around them, so they can be
        /// absent instead of 0 or a default date.
        /// </summary>
        public DateTime? waka_bestellbar_bis { get; set; }
        public int? waka_saison_jahr { get; set; }
        public int waka_saison_parameter { get; set; }
    }
}
