/*
 * Maps one row of table prik. TabellenZugriff fills these properties by matching column names
 * without regard to case, and PricatImplementation inserts every property whose name starts with
 * prik_.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// The header of a catalogue (table prik).
    /// </summary>
    public class Prik
    {
        /// <summary>
        /// Status has no prik_ prefix, so the insert leaves it out.
        /// </summary>
        public ElementStatus Status { get; set; }
        public string prik_katalognr { get; set; }
        public string prik_format { get; set; }
        public string prik_dateiname { get; set; }
        public string prik_ersteller { get; set; }
        public string prik_empfaenger { get; set; }
        /// <summary>
        /// DateTime is not nullable: an unset date is inserted as DateTime.MinValue, and a NULL
        /// column leaves it unset when read.
        /// </summary>
        public DateTime prik_erstelldatum { get; set; }
        public string prik_nachrichtentyp { get; set; }
        public string prik_nachrichtenid { get; set; }
        public string prik_nachrichtencode { get; set; }
        public string prik_version { get; set; }
        public DateTime prik_anlagedatum { get; set; }
        public int prik_editor { get; set; }
        public DateTime prik_editdat { get; set; }
        /// <summary>
        /// prik_status is an int column, separate from the Status enum above.
        /// </summary>
        public int prik_status { get; set; }
        public int prik_status_verarbeitung { get; set; }
        public string prik_gln_kunde { get; set; }
        public string prik_gln_lieferant { get; set; }
        public DateTime prik_verfuegbar_von { get; set; }
        public DateTime prik_verfuegbar_bis { get; set; }
        public DateTime prik_gueltig_von { get; set; }
        public DateTime prik_gueltig_bis { get; set; }
        public bool prik_manuelle_artikel { get; set; }
        public string prik_verkaufsland { get; set; }
    }
}
