namespace GlobaleDefinitionen
{
    /// <summary>
    /// The online description of a selviro article (table waob).
    /// </summary>
    public class Waob
    {
        public string waob_selviro_artnr { get; set; }
        public string waob_text { get; set; }
    }
}
