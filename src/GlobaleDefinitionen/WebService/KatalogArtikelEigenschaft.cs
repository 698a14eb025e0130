namespace GlobaleDefinitionen.WebService
{
    /// <summary>
    /// One property: its id, type and value.
    /// </summary>
    public class KatalogArtikelEigenschaft
    {
        public string Id { get; set; }
        public string Typ { get; set; }
        public string Wert { get; set; }
    }
}
