namespace GlobaleDefinitionen
{
    /// <summary>
    /// An option by number, for one customer number (table wopt).
    /// </summary>
    public class Wopt
    {
        public int wopt_nummer { get; set; }
        public string wopt_user { get; set; }
        public string wopt_wert { get; set; }
    }
}
