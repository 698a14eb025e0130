namespace GlobaleDefinitionen.WebService
{
    /// <summary>
    /// One hit of the supplier search.
    /// </summary>
    public class LieferantenSuche
    {
        public string GLN { get; set; }
        public string Land { get; set; }
        public string LieferantenNr { get; set; }
        public string Name { get; set; }
        public int ws_key { get; set; }
    }
}
