/*
 * Plain data holder with only auto-properties and no logic. Each value is whatever the code
 * filling it assigns: strings default to null, numbers to zero and flags to false.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// A selection article of the catalogue search.
    /// </summary>
    public class AuswahlArtikel
    {
        public string BestellNrLieferant { get; set; }
        public string AusfuehrungLieferant { get; set; }
        public string BestellNrHersteller { get; set; }
        public string AusfuehrungHersteller { get; set; }
        public string LieferantenGln { get; set; }
        public string HerstellerGln { get; set; }
        public string Eigenschaften { get; set; }
        public string KatalogNr { get; set; }
        public string KatalogBez { get; set; }
        public string KatalogSaison { get; set; }
        public string EAS { get; set; }
        public string FEDAS { get; set; }
        /// <summary>
        /// The order and delivery periods appear twice, as strings here and as nullable dates
        /// below; nothing in this class keeps the two forms in step.
        /// </summary>
        public string BestellbarVon { get; set; }
        public string BestellbarBis { get; set; }
        public string LieferbarVon { get; set; }
        public string LieferbarBis { get; set; }
        public string Lieferterminperiode { get; set; }
        /// <summary>
        /// Prices are decimal, so amounts keep exact decimal fractions.
        /// </summary>
        public decimal EkBrutto { get; set; }
        public decimal VkSoll { get; set; }
        public decimal PS { get; set; }
        public int MBM { get; set; }
        public int VPE { get; set; }
        public int Sortiment { get; set; }
        public string Model { get; set; }
        public string Ean { get; set; }
        public string HerstellerKurzBez { get; set; }
        public string LieferantenKurzBez { get; set; }
        public int KatalogKey { get; set; }
        public int ArtikelKey { get; set; }
        public bool ManuellerArtikel { get; set; }
        public string Land { get; set; }
        public string HandelsmarkenBez { get; set; }
        public string SelviroArtNr { get; set; }
        /// <summary>
        /// Nullable, so an unknown date stays null instead of becoming DateTime.MinValue.
        /// </summary>
        public DateTime? BestellbarVonDate { get; set; }
        public DateTime? BestellbarBisDate { get; set; }
        public DateTime? LieferbarVonDate { get; set; }
        public DateTime? LieferbarBisDate { get; set; }
        public DateTime? LetzeArtikelaenderung { get; set; }
        /// <summary>
        /// The picture as raw bytes; null when none was assigned.
        /// </summary>
        public byte[] Bild { get; set; }
    }
}
