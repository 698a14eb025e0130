/*
 * Groups what is returned about one catalogue article. Nested objects and lists hold the
 * catalogue, tax, image, sizes, prices and fixed assortments, and flat strings hold the codes and
 * order numbers.
 */
using System.Collections.Generic;

namespace GlobaleDefinitionen.WebService
{
    /// <summary>
    /// A full catalogue article.
    /// </summary>
    public class KatalogArtikel
    {
        public KatalogDaten Katalog { get; set; }
        /// <summary>
        /// None of the lists is initialised here, so each stays null until a caller assigns it.
        /// </summary>
        public List<KatalogArtikelEigenschaft> Eigenschaften { get; set; }
        public KatalogArtikelMwSt MwSt { get; set; }
        public List<KatalogArtikelGroesse> Groessen { get; set; }
        public List<KatalogArtikelPreis> Preise { get; set; }
        public List<KatalogFestsortiment> Sortimente { get; set; }
        public KatalogArtikelBild Bild { get; set; }
        public string Ausfuehrung { get; set; }
        public string Ean { get; set; }
        public string Fedas { get; set; }
        public string FedasGg { get; set; }
        public string GroessenGang { get; set; }
        public string HerstellerBestellNr { get; set; }
        public string HerstellerGln { get; set; }
        public string LieferantenBestellNr { get; set; }
        public string LieferantenGln { get; set; }
        public string Model { get; set; }
        public string Warengruppe { get; set; }
        public string ExakteEigenschaften { get; set; }
    }
}
