/*
 * Holds one row of wknd: identifiers and country as strings, then four non-nullable flags.
 */
namespace GlobaleDefinitionen
{
    /// <summary>
    /// A customer (table wknd).
    /// </summary>
    public class Wknd
    {
        public string wknd_iln { get; set; }
        public string wknd_nr { get; set; }
        public string wknd_mitg { get; set; }
        public string wknd_land { get; set; }
        /// <summary>
        /// These bools cannot be null, so an unset flag reads as false.
        /// </summary>
        public bool wknd_darf { get; set; }
        public bool wknd_ecc { get; set; }
        public bool wknd_IstSabu { get; set; }
        public bool wknd_Bte { get; set; }
    }
}
