namespace GlobaleDefinitionen.WebService
{
    /// <summary>
    /// The catalogue of a catalogue article.
    /// </summary>
    public class KatalogDaten
    {
        public string Nummer { get; set; }
        public string Bezeichnung { get; set; }
        public int SaisonJahr { get; set; }
        public byte Jahreszeitenkennzeichen { get; set; }
    }
}
