namespace GlobaleDefinitionen.WebService
{
    /// <summary>
    /// The supplier search.
    /// </summary>
    public class LieferantenSuchParameter
    {
        public string LieferantenGln { get; set; }
        public string LieferantenName { get; set; }
    }
}
