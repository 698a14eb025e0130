/*
 * Carries the single-article search. KatalogArtikelListenSuchParameter.UbernehmeAus copies each of
 * its nine fields, so a field added here is not taken over unless that method copies it too.
 */
using System.Collections.Generic;

namespace GlobaleDefinitionen.WebService
{
    /// <summary>
    /// The search for one catalogue article.
    /// </summary>
    public class WsArtikelListenSuchParameter
    {
        public string KundenIln { get; set; }
        public string KundenNr { get; set; }
        public string LiefHerstGln { get; set; }
        public string Katalog { get; set; }
        public string KatalogExact { get; set; }
        public string CountryId { get; set; }
        public bool? NosFaehig { get; set; }
        public List<string> Eanliste { get; set; }
        public string BestNr { get; set; }
    }
}
