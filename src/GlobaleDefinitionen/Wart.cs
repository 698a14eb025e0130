/*
 * Holds one row of table wart as plain properties. WartImplementation reads these rows and can
 * update one row's access data through an UPDATE filtered on wart_key_wart.
 */
namespace GlobaleDefinitionen
{
    /// <summary>
    /// A base article (table wart).
    /// </summary>
    public class Wart
    {
        /// <summary>
        /// AktualisiereZugriffsdaten filters on this key with Operator.Gleich, so only the row with
        /// this key gets its access count raised and its access time set.
        /// </summary>
        public int wart_key_wart { get; set; }
        public string wart_gln { get; set; }
        public string wart_artnr { get; set; }
        public string wart_bildname { get; set; }
        public string wart_farbe { get; set; }
        public string wart_eas_farbe { get; set; }
        public string wart_marke { get; set; }
        public string wart_weite { get; set; }
        public string wart_modell { get; set; }
        public string wart_gg { get; set; }
        public string wart_gg_fedas { get; set; }
        public string wart_wgru_eas { get; set; }
        public string wart_wgru_fedas { get; set; }
        public bool wart_manueller_artikel { get; set; }
        public string wart_selviro_artnr { get; set; }
        public string wart_vedes_artnr { get; set; }
        public string wart_wgru_vedes { get; set; }
        public string wart_wgru_vedes_bez { get; set; }
        public string wart_sortimentskennzeichen { get; set; }
        public string wart_konditionsgruppe { get; set; }
        /// <summary>
        /// The four dimension values are non-nullable decimals, so an unset value reads as 0, not
        /// null.
        /// </summary>
        public decimal wart_laenge { get; set; }
        public decimal wart_breite { get; set; }
        public decimal wart_hoehe { get; set; }
        public decimal wart_nettogewicht { get; set; }
        /// <summary>
        /// Nullable, so beside true and false this flag can be left unset.
        /// </summary>
        public bool? wart_sortiert { get; set; }
        public string wart_vertriebsstatus { get; set; }
        public string wart_land { get; set; }
    }
}
