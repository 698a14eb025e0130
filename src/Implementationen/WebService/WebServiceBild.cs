namespace Implementationen.WebService
{
    /// <summary>
    /// The full and the reduced image of one EAN.
    /// </summary>
    public class WebServiceBild
    {
        public string Ean { get; set; }
        public byte[] Bild { get; set; }
        public byte[] BildKlein { get; set; }
    }
}
