/*
 * Holds one row of wkat. WakaImplementation selects a catalogue's articles by comparing
 * waka_key_wkat with this key.
 */
namespace GlobaleDefinitionen
{
    /// <summary>
    /// A catalogue (table wkat).
    /// </summary>
    public class Wkat
    {
        public int wkat_key_wkat { get; set; }
        public string wkat_gln { get; set; }
        public string wkat_katalognr { get; set; }
        public string wkat_katalogbez { get; set; }
    }
}
