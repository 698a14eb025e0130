/*
 * Describes one fixed assortment of a catalogue article: its own EAN, its quantity and its
 * optional SortimentsEk, together with the positions it is made of.
 */
using System.Collections.Generic;

namespace GlobaleDefinitionen.WebService
{
    /// <summary>
    /// A fixed assortment of a catalogue article.
    /// </summary>
    public class KatalogFestsortiment
    {
        public string Bezeichnung { get; set; }
        public string Ean { get; set; }
        public int Menge { get; set; }
        public decimal? SortimentsEk { get; set; }
        public string SortimentsID { get; set; }
        public List<KatalogFestsortimentPosition> Positionen { get; set; }
    }
}
