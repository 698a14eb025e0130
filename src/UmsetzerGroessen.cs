/*
 * Appends one KatalogArtikelGroesse to the article for each Wagr in WagrListe, in list order.
 */
using GlobaleDefinitionen;
using GlobaleDefinitionen.WebService;

namespace Implementationen.WebService
{
    public class UmsetzerGroessen : IUmsetzer
    {
        public void SetzeWerteImKatalogArtikel(KatalogArtikel katalogArtikel, UmsetzerDaten umsetzerDaten)
        {
            foreach(Wagr wagr in umsetzerDaten.WagrListe)
            {
                katalogArtikel.Groessen.Add(new KatalogArtikelGroesse
                {
                    Ean = wagr.wagr_ean,
                    FedasGroesse = wagr.wagr_groesse_fedas,
                    Groesse = wagr.wagr_groesse,
                    PosRef = wagr.wagr_pos_ref ?? 0
                });
            }
        }
    }
}
