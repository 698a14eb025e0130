using System.Collections.Generic;

namespace GlobaleDefinitionen.WebService
{
    /// <summary>
    /// A manual article of a member, with its properties and sizes.
    /// </summary>
    public class ManuellerArtikel
    {
        public List<KatalogArtikelEigenschaft> Eigenschaften { get; set; }
        public List<ManuellerArtikelGroesse> Groessen { get; set; }
        public string BildnameWebService { get; set; }
    }
}
